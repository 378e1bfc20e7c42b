#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class tIpAddress {
        
        private string __ip;
        
        private int __port;
        
        private string __src_ip;
        
        private int __src_port;
        
        private bool __src_portSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ip {
            get {
                return this.__ip;
            }
            set {
                this.__ip = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int port {
            get {
                return this.__port;
            }
            set {
                this.__port = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string src_ip {
            get {
                return this.__src_ip;
            }
            set {
                this.__src_ip = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int src_port {
            get {
                return this.__src_port;
            }
            set {
                this.__src_port = value;

                src_portSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool src_portSpecified {
            get {
                return this.__src_portSpecified;
            }
            set {
                this.__src_portSpecified = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }
        
        public static tIpAddress FromXml(string Xml) {
            return ((tIpAddress)(Serializer.FromXml(Xml, typeof(tIpAddress))));
        }
    }
}

#pragma warning restore 1591
