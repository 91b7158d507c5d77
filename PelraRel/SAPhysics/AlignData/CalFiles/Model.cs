namespace PelraRel.SAPhysics.AlignData.CalFiles {
    using System.Xml.Serialization;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

  
}
