using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System;
using System.ComponentModel;
using System.Diagnostics;
namespace Atsc3Config
{
    
    [GeneratedCode("cxsc", "0.57.0.0")]
    [Serializable()]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType=true)]
    public class ModulationParametersChannelModellingCrossPolarizationInterference
    {
        
        private double __sir_db;
        
        private bool __sir_enable;
        
        [XmlAttribute()]
        public double sir_db
        {
            get
            {
                
                return this.__sir_db;
            }
            set
            {
                this.__sir_db = value;
                this.sir_dbSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool sir_dbSpecified { get; set; }

        [XmlAttribute()]
        public bool sir_enable
        {
            get
            {
                
                return this.__sir_enable;
            }
            set
            {
                this.__sir_enable = value;
                this.sir_enableSpecified = true;
            }
        }
        
        [XmlIgnore()]
        public bool sir_enableSpecified { get; set; }
        
        public virtual string Xml {
            get {
                return Atsc3Config.Serializer.ToXml(this, this.GetType());
            }
        }

        public static ModulationParametersChannelModellingCrossPolarizationInterference FromXml(string Xml) {
            return ((ModulationParametersChannelModellingCrossPolarizationInterference)(Atsc3Config.Serializer.FromXml(Xml, typeof(ModulationParametersChannelModellingCrossPolarizationInterference))));
        }
    }
}
