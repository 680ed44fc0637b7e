/*
 * Stores application settings as child elements of a Settings root in one XML file under
 * C:\Skyline. Every getter and Save first calls CreateConfigFile, which creates the folder and an
 * empty Settings document when they are missing. If that fails, the getters return null and Save
 * does nothing. Each call rereads the whole file, so nothing is cached between calls and a Save is
 * seen by the next read.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml;

namespace MiveDor.Converter.Common
{
    public class ConfigHelper
    {
        private static readonly string settingsFile = Path.Combine(@"C:\Skyline", "PDFConverter.XML");

        /// <summary>
        /// Returns false after writing to the event log if the directory or file cannot be created.
        /// An existing file is left untouched.
        /// </summary>
        private static bool CreateConfigFile()
          {
          System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(@"C:\Skyline");
          if (!directory.Exists)
         {
            try
           { 
                directory.Create();
         }   
           catch (Exception e)
          {
                EventLogHelper.WriteEventLog("Unable to create the directory C:\\Skyline: " + e.Message, "CreateConfigFile", ConverterEnums.ErrLogType.Error);
                return false;        
          }
        } 

        	   if (!File.Exists(settingsFile))
        	    {
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				try
				{
				    // The new file holds only two comments and an empty Settings element, which
				    // Save later fills.
				    XmlWriter xmlWriter = XmlWriter.Create(settingsFile, settings);
				    xmlWriter.WriteStartDocument();
				    xmlWriter.WriteComment("Skyline PDF Converter Application and Service configuration file");
				    xmlWriter.WriteComment("First run date: " + DateTime.Now);
				    xmlWriter.WriteStartElement("Settings");
				    xmlWriter.WriteEndElement();
				    xmlWriter.WriteEndDocument();
				    xmlWriter.Flush();
				    xmlWriter.Close();
				}
				catch (Exception e)
				{
				    EventLogHelper.WriteEventLog("Unable to create the configuration file C:\\Skyline\\PDFConverter.XML: " + e.Message, "CreateConfigFile", ConverterEnums.ErrLogType.Error);
				    return false;
				}
			} 
			return true;
		}

		public static string GetString(string key)
		{
			if (!CreateConfigFile()) return null;
			XDocument doc = XDocument.Parse(File.ReadAllText(settingsFile));
			if (doc.Root != null)
			{
				// Matches the first element with this name at any depth, not only under the root;
				// a missing key gives null.
				var query = from t in doc.Descendants(key) select t;
				XElement target = query.FirstOrDefault();
				if (target != null)
				{
					return target.Value;
				}
			}
			return null;
		}

		public static Boolean? GetBoolean(string key)
		{
			if (!CreateConfigFile()) return null;
			XDocument doc = XDocument.Parse(File.ReadAllText(settingsFile));
			if (doc.Root != null)
			{
				var query = from t in doc.Descendants(key) select t;
				XElement target = query.FirstOrDefault();
				if (target != null)
				{
					// The explicit bool conversion throws if the element text is not a valid XML
					// boolean such as true or false.
					return (bool)target;
				}
			}
			return null;
		}

		public static int? GetInt(string key)
		{
			if (!CreateConfigFile()) return null;
			XDocument doc = XDocument.Parse(File.ReadAllText(settingsFile));
			if (doc.Root != null)
			{
				var query = from t in doc.Descendants(key) select t.Value;
				string target = query.FirstOrDefault();
				if (target != null)
				{
					// Throws for text that is not an integer, so "8080" gives 8080 but an empty
					// element throws.
					return Convert.ToInt32(target);
				}
			}
			return null;
		}

		public static void Save(string key, string value)
		{
			if (!CreateConfigFile()) return;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(File.ReadAllText(settingsFile));
			XmlNode target = doc.SelectSingleNode("//" + key);
			if (target == null)
			{
				// A missing key is appended as a new child of the root, while an existing one has
				// its text replaced in place.
				XmlElement element = doc.CreateElement(key);
				element.InnerText = value;
				doc.DocumentElement.AppendChild(element);
			}
			else
			{
				target.InnerText = value;
			}
			doc.Save(settingsFile);
		}
	}
}
