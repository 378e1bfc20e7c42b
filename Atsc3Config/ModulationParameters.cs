#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParameters {
        
        private ModulationParametersIqOutput __IqOutput;
        
        private ModulationParametersChannelModelling[] __ChannelModelling;
        
        private ModulationParametersAtsc3 __Atsc3;
        
        [System.Xml.Serialization.XmlElementAttribute("IqOutput", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersIqOutput _IqOutput {
            get {
                return this.__IqOutput;
            }
            set {
                this.__IqOutput = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersIqOutput IqOutput {
            get {
                if ((__IqOutput == null)) {
                    __IqOutput = new ModulationParametersIqOutput();
                }
                return __IqOutput;
            }
            set {
                __IqOutput = value;
            }
        }
        
        // One entry a channel: the first for channel 1, the second for MIMO channel 2.
        [System.Xml.Serialization.XmlElementAttribute("ChannelModelling", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersChannelModelling[] ChannelModelling {
            get {
                return this.__ChannelModelling;
            }
            set {
                this.__ChannelModelling = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Atsc3", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3 _Atsc3 {
            get {
                return this.__Atsc3;
            }
            set {
                this.__Atsc3 = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3 Atsc3 {
            get {
                if ((__Atsc3 == null)) {
                    __Atsc3 = new ModulationParametersAtsc3();
                }
                return __Atsc3;
            }
            set {
                __Atsc3 = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParameters FromXml(string Xml) {
            return ((ModulationParameters)(Serializer.FromXml(Xml, typeof(ModulationParameters))));
        }
    }
}

#pragma warning restore 1591
