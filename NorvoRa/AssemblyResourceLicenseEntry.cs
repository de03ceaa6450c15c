/*
 * Supplies license text from an embedded assembly resource, reading the whole stream on the first
 * Contents access and returning that cached string afterward.
 */
using System.IO;
using System.Reflection;

namespace NorvoRa 
{
	internal class AssemblyResourceLicenseEntry : AboutLicenseEntry
	{
		private string _contents;
		
		internal AssemblyResourceLicenseEntry(string title, Assembly assembly, string resourceName)
			: base(title)
		{
			Assembly = assembly;
			ResourceName = resourceName;
		}
		
		internal Assembly Assembly { get; private set; }
		internal string ResourceName { get; set; }
		
		internal override string Contents
		{
            get
            {
                // The text is read only once, so changing ResourceName after the first read does
                // not reload it.
                if (_contents == null)
				{
					using (Stream stream = Assembly.GetManifestResourceStream(ResourceName))
					{
						using (TextReader textReader = new StreamReader(stream))
						{
							_contents = textReader.ReadToEnd();
						}
					}
				}
				return _contents;
			}
        }
    }
}
