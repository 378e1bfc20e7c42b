#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3SubframePlpSourcePcapFile {
        
        private tIpAddressCollection __IpFilter;
        
        private string __filename;
        
        [System.Xml.Serialization.XmlElementAttribute("IpFilter", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public tIpAddress[] _IpFilter {
            get {
                return tIpAddressCollection.ToArray(__IpFilter);
            }
            set {
                __IpFilter = tIpAddressCollection.FromArray(value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public tIpAddressCollection IpFilter {
            get {
                if ((__IpFilter == null)) {
                    __IpFilter = new tIpAddressCollection();
                }
                return __IpFilter;
            }
            set {
                __IpFilter = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string filename {
            get {
                return this.__filename;
            }
            set {
                this.__filename = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3SubframePlpSourcePcapFile FromXml(string Xml) {
            return ((ModulationParametersAtsc3SubframePlpSourcePcapFile)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3SubframePlpSourcePcapFile))));
        }
    }
}

#pragma warning restore 1591
