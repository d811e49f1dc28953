// STAND-IN for the Ruby engine (IronRuby), which no package registry serves. Ruby.CreateEngine()
// gives a real DLR ScriptEngine whose search paths are kept, but it runs no Ruby: a script that
// defines class ExportLib (export_lib.rb) puts into the runtime's globals an ExportLib whose new()
// gives an object with info, template and gen_html(file). gen_html writes, from info, the page
// that export_session.erb describes, without reading the template.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using Microsoft.Scripting.Runtime;

namespace IronRuby
{
    public static class Ruby
    {
        public static ScriptEngine CreateEngine()
        {
            ScriptRuntimeSetup setup = new ScriptRuntimeSetup();
            setup.LanguageSetups.Add(new LanguageSetup(typeof(RubyContext).AssemblyQualifiedName, "IronRuby",
                new[] { "IronRuby", "Ruby", "rb" }, new[] { ".rb" }));
            return new ScriptRuntime(setup).GetEngine("Ruby");
        }
    }

    public class RubyContext : LanguageContext
    {
        private ICollection<string> m_searchPaths = new List<string>();

        public RubyContext(ScriptDomainManager manager, IDictionary<string, object> options)
            : base(manager)
        {
        }

        public override ICollection<string> GetSearchPaths()
        {
            return m_searchPaths;
        }

        public override void SetSearchPaths(ICollection<string> paths)
        {
            m_searchPaths = new List<string>(paths);
        }

        public override ScriptCode CompileSourceCode(SourceUnit sourceUnit, CompilerOptions options, ErrorSink errorSink)
        {
            return new RubyScriptCode(sourceUnit);
        }
    }

    internal class RubyScriptCode : ScriptCode
    {
        public RubyScriptCode(SourceUnit sourceUnit)
            : base(sourceUnit)
        {
        }

        public override object Run(Scope scope)
        {
            if (Regex.IsMatch(SourceUnit.GetCode(), @"^\s*class\s+ExportLib\b", RegexOptions.Multiline))
            {
                LanguageContext.ScopeSetVariable(LanguageContext.DomainManager.Globals, "ExportLib", new ExportLibClass());
            }
            return null;
        }
    }

    /// <summary>
    /// The class object ExportLib; new() makes an instance.
    /// </summary>
    public class ExportLibClass
    {
        public ExportLib @new()
        {
            return new ExportLib();
        }
    }

    public class ExportLib
    {
        public ExportWork.ExportSessionInfo info { get; set; }
        public string template { get; set; }

        public void gen_html(string file)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n");
            sb.Append("<title>" + info.Session.Name + "</title>\n");
            sb.Append("<link rel=\"stylesheet\" type=\"text/css\" href=\"bcl_style.css\">\n");
            sb.Append("</head>\n<body>\n");
            sb.Append("<h1>" + info.Session.Name + "</h1>\n");
            foreach (ExportWork.ExportRecordInfo r in info.Records)
            {
                sb.Append("<h2>" + r.RecordFileName + "</h2>\n");
                sb.Append("<table>\n<tr><th>Species</th><th>Time</th><th>Duration</th><th>Clip</th></tr>\n");
                foreach (Tag.BirdTagData t in r.Tags)
                {
                    BirdDatabase.BirdInfo bird = info.Species.FindBird(t.Code);
                    sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                        "<tr><td>{0}</td><td>{1:0.0} s</td><td>{2:0.0} s</td><td><a href=\"{3}\">{3}</a></td></tr>\n",
                        bird != null ? bird.Name : t.Code, t.TimeSecond, t.Duration, t.tagWavFileName);
                }
                sb.Append("</table>\n");
            }
            sb.Append("</body>\n</html>\n");
            File.WriteAllText(file, sb.ToString());
        }
    }
}
