#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tPolar {
        
        private double __amplitude;
        
        private double __phase;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double amplitude {
            get {
                return this.__amplitude;
            }
            set {
                this.__amplitude = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double phase {
            get {
                return this.__phase;
            }
            set {
                this.__phase = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }
        
        public static tPolar FromXml(string Xml) {
            return ((tPolar)(Serializer.FromXml(Xml, typeof(tPolar))));
        }
    }
}

#pragma warning restore 1591
