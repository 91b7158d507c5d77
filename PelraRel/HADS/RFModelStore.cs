using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace HADS
{
    /// <summary>
    /// The RF models of an instrument, read from an XML model file; each model is found by name.
    /// </summary>
    [XmlRoot("RFModelStore")]
    public class RFModelStore
    {
        [XmlArrayItem("RFModel")]
        public List<RFModel> Models = new List<RFModel>();

        public static RFModelStore Deserialize(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(RFModelStore));
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return (RFModelStore)serializer.Deserialize(stream);
            }
        }

        public void Serialize(string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(RFModelStore));
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                serializer.Serialize(stream, this);
            }
        }

        public void Bind()
        {
            if (Models == null)
                Models = new List<RFModel>();
            foreach (RFModel model in Models)
                model.Bind();
        }

        /// <summary>
        /// The model of that name, or null when the store has none.
        /// </summary>
        public RFModel GetRFModel(string name)
        {
            foreach (RFModel model in Models)
            {
                if (string.Equals(model.Name, name))
                    return model;
            }
            return null;
        }
    }
}
