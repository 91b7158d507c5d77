/*
 * Lets a generic dictionary round-trip through XmlSerializer. Each entry is written as a valuepair
 * element holding a key element and a value element, each filled by an XmlSerializer built for
 * TKey or TValue. WriteXml emits the pairs in the dictionary's key enumeration order. ReadXml
 * consumes the same shape and adds the pairs to whatever entries the dictionary already holds.
 */
using System.Collections.Generic;

using System.Xml.Serialization ;
using System.Xml ;
using System.Xml.Schema ;

namespace HADS
{
  [XmlRoot("valuemap")]
  public class SerializableDictionary<TKey, TValue>
      : Dictionary<TKey, TValue>, IXmlSerializable
  {
      public XmlSchema GetSchema()
      {
          return null;
      }

      public void ReadXml(XmlReader reader)
      {
          XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
          XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

          // A self-closed element has no children and no end tag to read, so step past it and
          // return early, leaving the dictionary unchanged.
          bool wasEmpty = reader.IsEmptyElement;
          if (wasEmpty)
          {
              reader.Read();
              return;
          }

          reader.Read();
          while (reader.NodeType != XmlNodeType.EndElement)
          {
              reader.ReadStartElement("valuepair");

              reader.ReadStartElement("key");
              TKey key = (TKey)keySerializer.Deserialize(reader);
              reader.ReadEndElement();

              reader.ReadStartElement("value");
              TValue value = (TValue)valueSerializer.Deserialize(reader);
              reader.ReadEndElement();

              // Add throws if the key is already present, so a duplicate key in the XML, or one
              // already in the dictionary, aborts the read.
              this.Add(key, value);

              reader.ReadEndElement();
              // Skips whitespace between pairs so the loop test sees the wrapper's end tag rather
              // than a text node.
              reader.MoveToContent();
          }
          reader.ReadEndElement();
      }

      public void WriteXml(XmlWriter writer)
      {
          XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
          XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

          foreach (TKey key in this.Keys)
          {
              writer.WriteStartElement("valuepair");

              writer.WriteStartElement("key");
              keySerializer.Serialize(writer, key);
              writer.WriteEndElement();

              writer.WriteStartElement("value");
              TValue value = this[key];
              valueSerializer.Serialize(writer, value);
              writer.WriteEndElement();

              writer.WriteEndElement();
          }
      }
  }
}
