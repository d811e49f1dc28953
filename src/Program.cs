using System;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

namespace birdcall
{
    static class Program
    {
        private static Util.ErrorLog Logger = new Util.ErrorLog();

        static bool  RegistryKeyExist(string exec_file){

            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot;

            Microsoft.Win32.RegistryKey o = key.OpenSubKey(".bcl");
            if (o == null) 
                return false;
            o.Close();
            o = key.OpenSubKey("freebird.birdcall.lib");
            if (o == null)
                return false;
            o.Close();
            o = key.OpenSubKey("freebird.birdcall.lib\\shell\\open\\command");
            if (o == null)
                return false;
            if ((string)o.GetValue("") != exec_file+" \"%1\"")
            {
                o.Close();
                return false;
            }
            o.Close();


            o = key.OpenSubKey(".ws");
            if (o == null)
                return false;
            o.Close();
            o = key.OpenSubKey("freebird.birdcall.workspace");
            if (o == null)
                return false;
            o.Close();

            return true;
        }
        
      
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            string location = Assembly.GetExecutingAssembly().Location;

            bool reg = RegistryKeyExist(location);
            Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(location);

            bool bypass = false;
#if DEBUG
            bypass = true;
#endif

            byte[] challenge = new byte[16];

            byte[] serial = System.Text.Encoding.ASCII.GetBytes(System.DateTime.Now.Millisecond.ToString());
            byte[] admin = System.Text.Encoding.ASCII.GetBytes("<CHALLENGE_SALT_PLACEHOLDER>");
    
            byte[] sha1 = System.Security.Cryptography.SHA1.Create().ComputeHash(serial);
            for (int i = 0; i < challenge.Length; i++)
            {
                challenge[i] = (byte)(sha1[i] ^ admin[i]);
            }

            byte[] check = new byte[challenge.Length];

            bool dummy = false;
            if (bypass || usbkey.Auth.verify(serial, ref check, check.Length, ref dummy))
            {
                for (int i = 0; i < challenge.Length; i++)
                {
                    if (!bypass && challenge[i] != check[i])
                    {
                        Thread.Sleep(2000);
                        MessageBox.Show("DLL damaged, program failed to start.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }



                if (args.Length == 0 || System.IO.Path.GetExtension(args[0]) == ".ws")
                {
                    // Normal startup.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    FormMDIMain f = new FormMDIMain();
                    
                    if (args.Length == 1 && System.IO.File.Exists(args[0]))
                        f.StartWorkspaceFile = args[0];

                    Application.Run(f);
                }
                else if (args.Length == 1 && System.IO.Path.GetExtension(args[0]) == ".bcl" && System.IO.File.Exists(args[0]))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    FormBrowser f = new FormBrowser(args[0]);
                    Application.Run(f);
                }
            }
            else
            {
                Thread.Sleep(200);
                MessageBox.Show("Please register you copy of Freebird", "Demo expired");
                Application.Run(new FormRegistration());

            }
        }

        // Handle unhandled exceptions by logging them and showing a bug report dialog.
        // NOTE: This exception cannot be kept from terminating the application - it can only
        // log the event, and inform the user about it.
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                System.Exception ex = (System.Exception)e.ExceptionObject;

                // Log the error message
                FormBugReport ferr = new FormBugReport(Logger.LogError(ex));
                ferr.ShowDialog();
            }
            finally
            {
                Application.Exit();
            }
        }

        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                // Log the error message
                FormBugReport ferr = new FormBugReport(Logger.LogError(e.Exception));

                ferr.ShowDialog();
            }
            finally
            {
                Application.Exit();
            }
        }

    }
}
