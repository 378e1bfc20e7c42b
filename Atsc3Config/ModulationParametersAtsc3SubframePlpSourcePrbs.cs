#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3SubframePlpSourcePrbs {
        
        private int __packetlength;
        
        private int __rate;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int packetlength {
            get {
                return this.__packetlength;
            }
            set {
                this.__packetlength = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rate {
            get {
                return this.__rate;
            }
            set {
                this.__rate = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3SubframePlpSourcePrbs FromXml(string Xml) {
            return ((ModulationParametersAtsc3SubframePlpSourcePrbs)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3SubframePlpSourcePrbs))));
        }
    }
}

#pragma warning restore 1591
