#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3SignalingLmtPlp {
        
        private ModulationParametersAtsc3SignalingLmtPlpMulticastCollection __Multicast;
        
        private int __plp_id;
        
        [System.Xml.Serialization.XmlElementAttribute("Multicast", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3SignalingLmtPlpMulticast[] _Multicast {
            get {
                return ModulationParametersAtsc3SignalingLmtPlpMulticastCollection.ToArray(__Multicast);
            }
            set {
                __Multicast = ModulationParametersAtsc3SignalingLmtPlpMulticastCollection.FromArray(value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3SignalingLmtPlpMulticastCollection Multicast {
            get {
                if ((__Multicast == null)) {
                    __Multicast = new ModulationParametersAtsc3SignalingLmtPlpMulticastCollection();
                }
                return __Multicast;
            }
            set {
                __Multicast = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int plp_id {
            get {
                return this.__plp_id;
            }
            set {
                this.__plp_id = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3SignalingLmtPlp FromXml(string Xml) {
            return ((ModulationParametersAtsc3SignalingLmtPlp)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3SignalingLmtPlp))));
        }
    }
}

#pragma warning restore 1591
