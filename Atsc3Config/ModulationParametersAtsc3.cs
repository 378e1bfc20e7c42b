#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3 {
        
        private ModulationParametersAtsc3SubframeCollection __Subframe;
        
        private ModulationParametersAtsc3Signaling __Signaling;
        
        private ModulationParametersAtsc3Papr __Papr;
        
        private tBandwidth __bandwidth;
        
        private int __minor_version;
        
        private int __eas_wakeup;
        
        private tPapr __papr;
        
        private tTxIdLvl __txid_inject_level;
        
        private int __txid_address;
        
        private tTxIdLvl __txid_inject_level_ch2;
        
        private bool __txid_inject_level_ch2Specified;
        
        private int __txid_address_ch2;
        
        private bool __txid_address_ch2Specified;
        
        private tMimoPilot __mimo_pilot;
        
        private bool __mimo_pilotSpecified;
        
        private tSisoOutputMode __siso_output;
        
        private bool __siso_outputSpecified;
        
        private tFftSize __preamble_fft_size;
        
        private int __preamble_reduced_carriers;
        
        private tGuardItv __preamble_guard_interval;
        
        private tPilotDx __preamble_pilot_dx;
        
        private int __l1b_fec_mode;
        
        private int __l1b_version;
        
        private int __l1d_version;
        
        private int __l1d_fec_mode;
        
        private int __l1d_add_parity;
        
        private int __l1d_bsid;
        
        private bool __lls_flag;
        
        private tTimeInfoFlag __time_info_flag;
        
        private tTimeInfoMode __time_info_mode;
        
        private bool __time_info_modeSpecified;
        
        private System.DateTime __start_time;
        
        private bool __start_timeSpecified;
        
        private tFrameLengthMode __frame_length_mode;
        
        private int __frame_length;
        
        [System.Xml.Serialization.XmlElementAttribute("Subframe", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3Subframe[] _Subframe {
            get {
                return ModulationParametersAtsc3SubframeCollection.ToArray(__Subframe);
            }
            set {
                __Subframe = ModulationParametersAtsc3SubframeCollection.FromArray(value);
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3SubframeCollection Subframe {
            get {
                if ((__Subframe == null)) {
                    __Subframe = new ModulationParametersAtsc3SubframeCollection();
                }
                return __Subframe;
            }
            set {
                __Subframe = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Signaling", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3Signaling _Signaling {
            get {
                return this.__Signaling;
            }
            set {
                this.__Signaling = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3Signaling Signaling {
            get {
                if ((__Signaling == null)) {
                    __Signaling = new ModulationParametersAtsc3Signaling();
                }
                return __Signaling;
            }
            set {
                __Signaling = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Papr", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3Papr _Papr {
            get {
                return this.__Papr;
            }
            set {
                this.__Papr = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3Papr Papr {
            get {
                if ((__Papr == null)) {
                    __Papr = new ModulationParametersAtsc3Papr();
                }
                return __Papr;
            }
            set {
                __Papr = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tBandwidth bandwidth {
            get {
                return this.__bandwidth;
            }
            set {
                this.__bandwidth = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minor_version {
            get {
                return this.__minor_version;
            }
            set {
                this.__minor_version = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int eas_wakeup {
            get {
                return this.__eas_wakeup;
            }
            set {
                this.__eas_wakeup = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tPapr papr {
            get {
                return this.__papr;
            }
            set {
                this.__papr = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tTxIdLvl txid_inject_level {
            get {
                return this.__txid_inject_level;
            }
            set {
                this.__txid_inject_level = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int txid_address {
            get {
                return this.__txid_address;
            }
            set {
                this.__txid_address = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tTxIdLvl txid_inject_level_ch2 {
            get {
                return this.__txid_inject_level_ch2;
            }
            set {
                this.__txid_inject_level_ch2 = value;

                txid_inject_level_ch2Specified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool txid_inject_level_ch2Specified {
            get {
                return this.__txid_inject_level_ch2Specified;
            }
            set {
                this.__txid_inject_level_ch2Specified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int txid_address_ch2 {
            get {
                return this.__txid_address_ch2;
            }
            set {
                this.__txid_address_ch2 = value;

                txid_address_ch2Specified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool txid_address_ch2Specified {
            get {
                return this.__txid_address_ch2Specified;
            }
            set {
                this.__txid_address_ch2Specified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tMimoPilot mimo_pilot {
            get {
                return this.__mimo_pilot;
            }
            set {
                this.__mimo_pilot = value;

                mimo_pilotSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mimo_pilotSpecified {
            get {
                return this.__mimo_pilotSpecified;
            }
            set {
                this.__mimo_pilotSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tSisoOutputMode siso_output {
            get {
                return this.__siso_output;
            }
            set {
                this.__siso_output = value;

                siso_outputSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool siso_outputSpecified {
            get {
                return this.__siso_outputSpecified;
            }
            set {
                this.__siso_outputSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tFftSize preamble_fft_size {
            get {
                return this.__preamble_fft_size;
            }
            set {
                this.__preamble_fft_size = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int preamble_reduced_carriers {
            get {
                return this.__preamble_reduced_carriers;
            }
            set {
                this.__preamble_reduced_carriers = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tGuardItv preamble_guard_interval {
            get {
                return this.__preamble_guard_interval;
            }
            set {
                this.__preamble_guard_interval = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tPilotDx preamble_pilot_dx {
            get {
                return this.__preamble_pilot_dx;
            }
            set {
                this.__preamble_pilot_dx = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int l1b_fec_mode {
            get {
                return this.__l1b_fec_mode;
            }
            set {
                this.__l1b_fec_mode = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int l1b_version {
            get {
                return this.__l1b_version;
            }
            set {
                this.__l1b_version = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int l1d_version {
            get {
                return this.__l1d_version;
            }
            set {
                this.__l1d_version = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int l1d_fec_mode {
            get {
                return this.__l1d_fec_mode;
            }
            set {
                this.__l1d_fec_mode = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int l1d_add_parity {
            get {
                return this.__l1d_add_parity;
            }
            set {
                this.__l1d_add_parity = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int l1d_bsid {
            get {
                return this.__l1d_bsid;
            }
            set {
                this.__l1d_bsid = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool lls_flag {
            get {
                return this.__lls_flag;
            }
            set {
                this.__lls_flag = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tTimeInfoFlag time_info_flag {
            get {
                return this.__time_info_flag;
            }
            set {
                this.__time_info_flag = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tTimeInfoMode time_info_mode {
            get {
                return this.__time_info_mode;
            }
            set {
                this.__time_info_mode = value;

                time_info_modeSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool time_info_modeSpecified {
            get {
                return this.__time_info_modeSpecified;
            }
            set {
                this.__time_info_modeSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime start_time {
            get {
                return this.__start_time;
            }
            set {
                this.__start_time = value;

                start_timeSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_timeSpecified {
            get {
                return this.__start_timeSpecified;
            }
            set {
                this.__start_timeSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tFrameLengthMode frame_length_mode {
            get {
                return this.__frame_length_mode;
            }
            set {
                this.__frame_length_mode = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int frame_length {
            get {
                return this.__frame_length;
            }
            set {
                this.__frame_length = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3 FromXml(string Xml) {
            return ((ModulationParametersAtsc3)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3))));
        }
    }
}

#pragma warning restore 1591
