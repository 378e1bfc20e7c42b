#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3SubframePlpSourceIP {
        
        private tIpAddressCollection __IpDest;
        
        private tIpAddress __IpNewSrc;
        
        [System.Xml.Serialization.XmlElementAttribute("IpDest", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public tIpAddress[] _IpDest {
            get {
                return tIpAddressCollection.ToArray(__IpDest);
            }
            set {
                __IpDest = tIpAddressCollection.FromArray(value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public tIpAddressCollection IpDest {
            get {
                if ((__IpDest == null)) {
                    __IpDest = new tIpAddressCollection();
                }
                return __IpDest;
            }
            set {
                __IpDest = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("IpNewSrc", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public tIpAddress _IpNewSrc {
            get {
                return this.__IpNewSrc;
            }
            set {
                this.__IpNewSrc = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public tIpAddress IpNewSrc {
            get {
                if ((__IpNewSrc == null)) {
                    __IpNewSrc = new tIpAddress();
                }
                return __IpNewSrc;
            }
            set {
                __IpNewSrc = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }
        
        public static ModulationParametersAtsc3SubframePlpSourceIP FromXml(string Xml) {
            return ((ModulationParametersAtsc3SubframePlpSourceIP)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3SubframePlpSourceIP))));
        }
    }
}

#pragma warning restore 1591
