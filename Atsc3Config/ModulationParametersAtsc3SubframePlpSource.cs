#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3SubframePlpSource {
        
        private object __Item;
        
        private tIpAddress __IpInpAdapter;
        
        [System.Xml.Serialization.XmlElementAttribute("AlpIp", typeof(tIpAddress), Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Xml.Serialization.XmlElementAttribute("Ip", typeof(ModulationParametersAtsc3SubframePlpSourceIP), Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Xml.Serialization.XmlElementAttribute("PcapFile", typeof(ModulationParametersAtsc3SubframePlpSourcePcapFile), Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [System.Xml.Serialization.XmlElementAttribute("Prbs", typeof(ModulationParametersAtsc3SubframePlpSourcePrbs), Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public object Item {
            get {
                return this.__Item;
            }
            set {
                this.__Item = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IpInpAdapter", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public tIpAddress _IpInpAdapter {
            get {
                return this.__IpInpAdapter;
            }
            set {
                this.__IpInpAdapter = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public tIpAddress IpInpAdapter {
            get {
                if ((__IpInpAdapter == null)) {
                    __IpInpAdapter = new tIpAddress();
                }
                return __IpInpAdapter;
            }
            set {
                __IpInpAdapter = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }
        
        public static ModulationParametersAtsc3SubframePlpSource FromXml(string Xml) {
            return ((ModulationParametersAtsc3SubframePlpSource)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3SubframePlpSource))));
        }
    }
}

#pragma warning restore 1591
