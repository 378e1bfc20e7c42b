#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3Papr {
        
        private bool __tr_enable;
        
        private double __tr_v_clip;
        
        private int __tr_max_iterations;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool tr_enable {
            get {
                return this.__tr_enable;
            }
            set {
                this.__tr_enable = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tr_v_clip {
            get {
                return this.__tr_v_clip;
            }
            set {
                this.__tr_v_clip = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tr_max_iterations {
            get {
                return this.__tr_max_iterations;
            }
            set {
                this.__tr_max_iterations = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3Papr FromXml(string Xml) {
            return ((ModulationParametersAtsc3Papr)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3Papr))));
        }
    }
}

#pragma warning restore 1591
