/*
 * Validates an XML file against an XSD schema and throws the problem found. Validate reads every
 * node through a schema-validating XmlReader; exceptions thrown while reading are caught, and
 * schema violations reported to ValidationFailed are stored. Both paths write the shared
 * validationException field, which is cleared at the start of each call and thrown after both
 * readers are closed. The one-argument overload finds the schema named by the ZIVDriverSchemaXML
 * setting next to the executing assembly. One instance is created on first access and shared by
 * callers such as XmlSerializeHelper.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using Obbera.Base;
using VelleRex.Properties;

namespace VelleRex.Utils
{
    public class XmlValidator
    {
        private static XmlValidator instance;

        private XmlReaderSettings xmlSettings;
        /// <summary>
        /// Holds the latest error of the current call; a later schema violation replaces an earlier
        /// one, so the last one reported is thrown.
        /// </summary>
        private Exception validationException;

        private XmlValidator()
        {
        }

        public static XmlValidator Instance
        {
            get
            {
                // Created on first access and reused afterwards.
                if (instance == null)
                {
                    instance = new XmlValidator();
                }
                return instance;
            }
        }

        public void Validate(string xmlFilePath)
        {
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            var uri = new UriBuilder(codeBase);
            // CodeBase is a URI, so escaped characters such as %20 are turned back into plain
            // characters before the path is used.
            string assemblyPath = Uri.UnescapeDataString(uri.Path);
            // When the assembly path has no directory part, the schema name is combined with an
            // empty string and so resolved against the current directory.
            string xmlSchemaPath = Path.Combine(Path.GetDirectoryName(assemblyPath) ?? string.Empty, Settings.Default.ZIVDriverSchemaXML);
            Validate(xmlFilePath, xmlSchemaPath);
        }
 
        public void Validate(string xmlFilePath, string xmlSchemaPath)
        {
            if (validationException != null)
            {
                validationException = null;
            }

            // read and validate the file
            // see: http://msdn.microsoft.com/en-us/library/ms256177.aspx 
            XmlTextReader textReader = null;
            XmlReader reader = null;
            try
            {
                textReader = new XmlTextReader(xmlFilePath);
                textReader.XmlResolver = null;

                // see http://msdn.microsoft.com/en-us/library/ms256180.aspx
                XmlReaderSettings settings = new XmlReaderSettings();
                // A null target namespace takes the namespace declared inside the schema file; a
                // missing or malformed schema throws here and is caught below.
                settings.Schemas.Add(null, xmlSchemaPath);
                settings.ValidationType = ValidationType.Schema;
                // With a handler attached, schema violations are reported here instead of thrown,
                // so reading continues to the end of the file.
                settings.ValidationEventHandler += ValidationFailed;

                reader = XmlReader.Create(textReader, settings);
                while (reader.Read()); // exceptions are thrown on read 
            }
            catch (Exception e)
            {
                // Malformed XML and file errors arrive here as exceptions and are logged before
                // being stored.
                App.Logger.Info(string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.XmlValidationError"), e.Message));

                validationException = e;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (textReader != null)
                {
                    textReader.Close();
                }
            }

            // Thrown only after both readers are closed, so the file is released even on failure.
            if (validationException != null)
            {
                throw validationException;
            }
        }

        private void ValidationFailed(object sender, ValidationEventArgs args)
        {
            // The handler does not look at args.Severity, so a warning is stored and thrown just
            // like an error.
            App.Logger.Info(string.Format(CultureInfo.CurrentCulture, Localize.GetText(App.GetResourceManager(), "Logger.XmlValidationError"), args.Exception));

            validationException = args.Exception;
        }

        private void AddValidatingSchema(string schemaPath)
        {
            if (xmlSettings == null)
            {
                xmlSettings = new XmlReaderSettings();
            }

            xmlSettings.ValidationType = ValidationType.Schema;
            if (!xmlSettings.Schemas.Contains(schemaPath))
            {
                xmlSettings.Schemas.Add(null, schemaPath);
            }
        }
    }
}
