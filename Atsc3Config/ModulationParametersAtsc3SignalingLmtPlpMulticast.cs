#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3SignalingLmtPlpMulticast {
        
        private tIpAddress __Src;
        
        private tIpAddress __Dst;
        
        private int __sid;
        
        private bool __sidSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Src", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public tIpAddress _Src {
            get {
                return this.__Src;
            }
            set {
                this.__Src = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public tIpAddress Src {
            get {
                if ((__Src == null)) {
                    __Src = new tIpAddress();
                }
                return __Src;
            }
            set {
                __Src = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Dst", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public tIpAddress _Dst {
            get {
                return this.__Dst;
            }
            set {
                this.__Dst = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public tIpAddress Dst {
            get {
                if ((__Dst == null)) {
                    __Dst = new tIpAddress();
                }
                return __Dst;
            }
            set {
                __Dst = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sid {
            get {
                return this.__sid;
            }
            set {
                this.__sid = value;

                sidSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sidSpecified {
            get {
                return this.__sidSpecified;
            }
            set {
                this.__sidSpecified = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }
        
        public static ModulationParametersAtsc3SignalingLmtPlpMulticast FromXml(string Xml) {
            return ((ModulationParametersAtsc3SignalingLmtPlpMulticast)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3SignalingLmtPlpMulticast))));
        }
    }
}

#pragma warning restore 1591
