require 'erb'

# Renders the call library page: template is the path of export_session.erb, info the
# ExportSessionInfo (session, species list, records with their tags and clip files).
class ExportLib
  attr_accessor :info, :template

  def gen_html(file)
    page = ERB.new(File.read(@template)).result(binding)
    File.open(file, 'w') { |f| f.write(page) }
  end
end
