#pragma warning disable 1591

namespace Atsc3Config {
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("cxsc", "0.57.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ModulationParametersAtsc3SubframePlp {
        
        private ModulationParametersAtsc3SubframePlpSource __Source;
        
        private int __plp_id;
        
        private tPlpModulation __modulation;
        
        private tPlpCodeRate __code_rate;
        
        private bool __lls_flag;
        
        private tPlpLayer __layer;
        
        private tFecCodeLength __fec_code_length;
        
        private tFecOuterCode __fec_outer_code;
        
        private int __ldm_injection_level;
        
        private tPlpType __plp_type;
        
        private int __num_subslices;
        
        private int __subslice_interval;
        
        private tTiMode __ti_mode;
        
        private tCtiDepth __cti_depth;
        
        private bool __ti_ext_interleaving;
        
        private bool __hti_inter_subframe;
        
        private int __hti_num_ti_blocks;
        
        private int __hti_num_fec_blocks_max;
        
        private bool __hti_cell_interleaver;
        
        private int __core_layer_plp_id;
        
        private int __hti_num_fec_blocks;
        
        private int __plp_size;
        
        private int __plp_start;
        
        private bool __mimo;
        
        private bool __mimoSpecified;
        
        private bool __mimo_stream_combining;
        
        private bool __mimo_stream_combiningSpecified;
        
        private bool __mimo_iq_interleaving;
        
        private bool __mimo_iq_interleavingSpecified;
        
        private bool __mimo_phase_hopping;
        
        private bool __mimo_phase_hoppingSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Source", Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public ModulationParametersAtsc3SubframePlpSource _Source {
            get {
                return this.__Source;
            }
            set {
                this.__Source = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ModulationParametersAtsc3SubframePlpSource Source {
            get {
                if ((__Source == null)) {
                    __Source = new ModulationParametersAtsc3SubframePlpSource();
                }
                return __Source;
            }
            set {
                __Source = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tPlpModulation modulation {
            get {
                return this.__modulation;
            }
            set {
                this.__modulation = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tPlpCodeRate code_rate {
            get {
                return this.__code_rate;
            }
            set {
                this.__code_rate = value;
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
        public tPlpLayer layer {
            get {
                return this.__layer;
            }
            set {
                this.__layer = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tFecCodeLength fec_code_length {
            get {
                return this.__fec_code_length;
            }
            set {
                this.__fec_code_length = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tFecOuterCode fec_outer_code {
            get {
                return this.__fec_outer_code;
            }
            set {
                this.__fec_outer_code = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ldm_injection_level {
            get {
                return this.__ldm_injection_level;
            }
            set {
                this.__ldm_injection_level = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tPlpType plp_type {
            get {
                return this.__plp_type;
            }
            set {
                this.__plp_type = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int num_subslices {
            get {
                return this.__num_subslices;
            }
            set {
                this.__num_subslices = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int subslice_interval {
            get {
                return this.__subslice_interval;
            }
            set {
                this.__subslice_interval = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tTiMode ti_mode {
            get {
                return this.__ti_mode;
            }
            set {
                this.__ti_mode = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public tCtiDepth cti_depth {
            get {
                return this.__cti_depth;
            }
            set {
                this.__cti_depth = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool ti_ext_interleaving {
            get {
                return this.__ti_ext_interleaving;
            }
            set {
                this.__ti_ext_interleaving = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hti_inter_subframe {
            get {
                return this.__hti_inter_subframe;
            }
            set {
                this.__hti_inter_subframe = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hti_num_ti_blocks {
            get {
                return this.__hti_num_ti_blocks;
            }
            set {
                this.__hti_num_ti_blocks = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hti_num_fec_blocks_max {
            get {
                return this.__hti_num_fec_blocks_max;
            }
            set {
                this.__hti_num_fec_blocks_max = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hti_cell_interleaver {
            get {
                return this.__hti_cell_interleaver;
            }
            set {
                this.__hti_cell_interleaver = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int core_layer_plp_id {
            get {
                return this.__core_layer_plp_id;
            }
            set {
                this.__core_layer_plp_id = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hti_num_fec_blocks {
            get {
                return this.__hti_num_fec_blocks;
            }
            set {
                this.__hti_num_fec_blocks = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int plp_size {
            get {
                return this.__plp_size;
            }
            set {
                this.__plp_size = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int plp_start {
            get {
                return this.__plp_start;
            }
            set {
                this.__plp_start = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mimo {
            get {
                return this.__mimo;
            }
            set {
                this.__mimo = value;

                mimoSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mimoSpecified {
            get {
                return this.__mimoSpecified;
            }
            set {
                this.__mimoSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mimo_stream_combining {
            get {
                return this.__mimo_stream_combining;
            }
            set {
                this.__mimo_stream_combining = value;

                mimo_stream_combiningSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mimo_stream_combiningSpecified {
            get {
                return this.__mimo_stream_combiningSpecified;
            }
            set {
                this.__mimo_stream_combiningSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mimo_iq_interleaving {
            get {
                return this.__mimo_iq_interleaving;
            }
            set {
                this.__mimo_iq_interleaving = value;

                mimo_iq_interleavingSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mimo_iq_interleavingSpecified {
            get {
                return this.__mimo_iq_interleavingSpecified;
            }
            set {
                this.__mimo_iq_interleavingSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mimo_phase_hopping {
            get {
                return this.__mimo_phase_hopping;
            }
            set {
                this.__mimo_phase_hopping = value;

                mimo_phase_hoppingSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mimo_phase_hoppingSpecified {
            get {
                return this.__mimo_phase_hoppingSpecified;
            }
            set {
                this.__mimo_phase_hoppingSpecified = value;
            }
        }

        public virtual string Xml {
            get {
                return Serializer.ToXml(this, GetType());
            }
        }

        public static ModulationParametersAtsc3SubframePlp FromXml(string Xml) {
            return ((ModulationParametersAtsc3SubframePlp)(Serializer.FromXml(Xml, typeof(ModulationParametersAtsc3SubframePlp))));
        }
    }
}

#pragma warning restore 1591
