#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3Signaling {
        
        private ModulationParametersAtsc3SignalingLmt __Lmt;
        
        [System.Xml.Serialization.XmlElementAttribute("Lmt", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3SignalingLmt _Lmt {
            get {
                return this.__Lmt;
            }
            set {
                this.__Lmt = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3SignalingLmt Lmt {
            get {
                if ((__Lmt == null)) {
                    __Lmt = new ModulationParametersAtsc3SignalingLmt();
                }
                return __Lmt;
            }
            set {
                __Lmt = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3Signaling FromXml(string Xml) {
            return ((ModulationParametersAtsc3Signaling)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3Signaling))));
        }
    }
}

#pragma warning restore 1591
