#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3SignalingLmt {
        
        private ModulationParametersAtsc3SignalingLmtPlpCollection __Plp;
        
        private double __cycle_time;
        
        private tLmtGenMode __gen_mode;
        
        private bool __gen_modeSpecified;
        
        private bool __korean_mode;
        
        private bool __korean_modeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Plp", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3SignalingLmtPlp[] _Plp {
            get {
                return ModulationParametersAtsc3SignalingLmtPlpCollection.ToArray(__Plp);
            }
            set {
                __Plp = ModulationParametersAtsc3SignalingLmtPlpCollection.FromArray(value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3SignalingLmtPlpCollection Plp {
            get {
                if ((__Plp == null)) {
                    __Plp = new ModulationParametersAtsc3SignalingLmtPlpCollection();
                }
                return __Plp;
            }
            set {
                __Plp = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double cycle_time {
            get {
                return this.__cycle_time;
            }
            set {
                this.__cycle_time = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tLmtGenMode gen_mode {
            get {
                return this.__gen_mode;
            }
            set {
                this.__gen_mode = value;

                gen_modeSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gen_modeSpecified {
            get {
                return this.__gen_modeSpecified;
            }
            set {
                this.__gen_modeSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool korean_mode {
            get {
                return this.__korean_mode;
            }
            set {
                this.__korean_mode = value;

                korean_modeSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool korean_modeSpecified {
            get {
                return this.__korean_modeSpecified;
            }
            set {
                this.__korean_modeSpecified = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3SignalingLmt FromXml(string Xml) {
            return ((ModulationParametersAtsc3SignalingLmt)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3SignalingLmt))));
        }
    }
}

#pragma warning restore 1591
