using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using AlvorioXSDCheck.Core;

namespace AlvorioXSDCheck
{
    /// <summary>
    /// Checks an XML file (a bill of quantities, a tender or clarification file) against the schema
    /// that its area, project type, section type and file type name (see SchemaLocator).
    /// </summary>
    public class FileXSDCheck
    {
        /// <summary>
        /// Validates xmlPath and returns one message per fault, empty when the file passes.
        /// checkInfo tells which check ran (the schema's description). templateCode and the last
        /// three arguments are accepted for the callers' sake and do not choose the schema.
        /// </summary>
        public List<string> CheckXSDFile(string xmlPath, string area, string projectType, string biaoDuanType, string fileType,
            string templateCode, string reserved1, string reserved2, string reserved3, out string checkInfo)
        {
            List<string> errors = new List<string>();
            string schemaPath = SchemaLocator.Find(area, projectType, biaoDuanType, fileType);
            if (schemaPath == null)
            {
                checkInfo = "XSD检查";
                errors.Add("没有地区" + area + "、项目类型" + projectType + "的XSD文件，无法检查。");
                return errors;
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            settings.ValidationType = ValidationType.Schema;
            XmlSchema schema;
            using (XmlReader schemaReader = XmlReader.Create(schemaPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                schema = XmlSchema.Read(schemaReader, null);
            }
            settings.Schemas.Add(schema);
            checkInfo = SchemaLocator.Describe(schema, schemaPath);
            settings.ValidationEventHandler += (sender, e) =>
                errors.Add("第" + e.Exception.LineNumber + "行第" + e.Exception.LinePosition + "列：" + e.Message);
            try
            {
                using (XmlReader reader = XmlReader.Create(xmlPath, settings))
                {
                    while (reader.Read())
                    {
                    }
                }
            }
            catch (XmlException ex)
            {
                errors.Add("第" + ex.LineNumber + "行第" + ex.LinePosition + "列：" + ex.Message);
            }
            catch (IOException ex)
            {
                errors.Add(ex.Message);
            }
            return errors;
        }

        public List<string> CheckXSDFile(string xmlPath, string area, string projectType, string biaoDuanType, string fileType,
            string templateCode, string reserved1, string reserved2, string reserved3)
        {
            string checkInfo;
            return CheckXSDFile(xmlPath, area, projectType, biaoDuanType, fileType, templateCode, reserved1, reserved2, reserved3, out checkInfo);
        }
    }
}
