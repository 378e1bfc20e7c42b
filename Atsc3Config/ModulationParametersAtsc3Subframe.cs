#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3Subframe {
        
        private ModulationParametersAtsc3SubframePlpCollection __Plp;
        
        private tMiso __miso;
        
        private int __miso_num_tx;
        
        private int __miso_tx_index;
        
        private int __miso_tx_index_ch2;
        
        private bool __miso_tx_index_ch2Specified;
        
        private tFftSize __fft_size;
        
        private int __reduced_carriers;
        
        private tGuardItv __guard_interval;
        
        private tPilotPattern __pilot_pattern;
        
        private int __pilot_boost;
        
        private bool __sbs_first;
        
        private bool __sbs_last;
        
        private int __num_ofdm_symbols;
        
        private bool __freq_interleaver;
        
        private tMimoMode __mimo_mode;
        
        private bool __mimo_modeSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Plp", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3SubframePlp[] _Plp {
            get {
                return ModulationParametersAtsc3SubframePlpCollection.ToArray(__Plp);
            }
            set {
                __Plp = ModulationParametersAtsc3SubframePlpCollection.FromArray(value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3SubframePlpCollection Plp {
            get {
                if ((__Plp == null)) {
                    __Plp = new ModulationParametersAtsc3SubframePlpCollection();
                }
                return __Plp;
            }
            set {
                __Plp = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tMiso miso {
            get {
                return this.__miso;
            }
            set {
                this.__miso = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int miso_num_tx {
            get {
                return this.__miso_num_tx;
            }
            set {
                this.__miso_num_tx = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int miso_tx_index {
            get {
                return this.__miso_tx_index;
            }
            set {
                this.__miso_tx_index = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int miso_tx_index_ch2 {
            get {
                return this.__miso_tx_index_ch2;
            }
            set {
                this.__miso_tx_index_ch2 = value;

                miso_tx_index_ch2Specified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool miso_tx_index_ch2Specified {
            get {
                return this.__miso_tx_index_ch2Specified;
            }
            set {
                this.__miso_tx_index_ch2Specified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tFftSize fft_size {
            get {
                return this.__fft_size;
            }
            set {
                this.__fft_size = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int reduced_carriers {
            get {
                return this.__reduced_carriers;
            }
            set {
                this.__reduced_carriers = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tGuardItv guard_interval {
            get {
                return this.__guard_interval;
            }
            set {
                this.__guard_interval = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tPilotPattern pilot_pattern {
            get {
                return this.__pilot_pattern;
            }
            set {
                this.__pilot_pattern = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pilot_boost {
            get {
                return this.__pilot_boost;
            }
            set {
                this.__pilot_boost = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool sbs_first {
            get {
                return this.__sbs_first;
            }
            set {
                this.__sbs_first = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool sbs_last {
            get {
                return this.__sbs_last;
            }
            set {
                this.__sbs_last = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int num_ofdm_symbols {
            get {
                return this.__num_ofdm_symbols;
            }
            set {
                this.__num_ofdm_symbols = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool freq_interleaver {
            get {
                return this.__freq_interleaver;
            }
            set {
                this.__freq_interleaver = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tMimoMode mimo_mode {
            get {
                return this.__mimo_mode;
            }
            set {
                this.__mimo_mode = value;

                mimo_modeSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mimo_modeSpecified {
            get {
                return this.__mimo_modeSpecified;
            }
            set {
                this.__mimo_modeSpecified = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3Subframe FromXml(string Xml) {
            return ((ModulationParametersAtsc3Subframe)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3Subframe))));
        }
    }
}

#pragma warning restore 1591
