namespace EltaVik.PTService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eltavik.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class Exercise : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid idField;
        
        private System.Guid circuitIdField;
        
        private string nameField;
        
        private string descriptionField;
        
        private string tempoField;
        
        private string fileNameBaseField;
        
        private string repsPerField;
        
        private bool usesWeightField;
        
        private EquipmentGroup[] requiredEquipmentField;
        
        private QA[] questionsField;
        
        private short repsField;
        
        private bool repsFieldSpecified;
        
        private short upperRepsField;
        
        private bool upperRepsFieldSpecified;
        
        private short secondsField;
        
        private bool secondsFieldSpecified;
        
        private long dateField;
        
        private bool dateFieldSpecified;
        
        private byte historicRepsField;
        
        private bool historicRepsFieldSpecified;
        
        private short historicWeightField;
        
        private bool historicWeightFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.Guid circuitId {
            get {
                return this.circuitIdField;
            }
            set {
                this.circuitIdField = value;
                this.RaisePropertyChanged("circuitId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string tempo {
            get {
                return this.tempoField;
            }
            set {
                this.tempoField = value;
                this.RaisePropertyChanged("tempo");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string fileNameBase {
            get {
                return this.fileNameBaseField;
            }
            set {
                this.fileNameBaseField = value;
                this.RaisePropertyChanged("fileNameBase");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string repsPer {
            get {
                return this.repsPerField;
            }
            set {
                this.repsPerField = value;
                this.RaisePropertyChanged("repsPer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool usesWeight {
            get {
                return this.usesWeightField;
            }
            set {
                this.usesWeightField = value;
                this.RaisePropertyChanged("usesWeight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("requiredEquipment", IsNullable=true, Order=8)]
        public EquipmentGroup[] requiredEquipment {
            get {
                return this.requiredEquipmentField;
            }
            set {
                this.requiredEquipmentField = value;
                this.RaisePropertyChanged("requiredEquipment");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("questions", IsNullable=true, Order=9)]
        public QA[] questions {
            get {
                return this.questionsField;
            }
            set {
                this.questionsField = value;
                this.RaisePropertyChanged("questions");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public short reps {
            get {
                return this.repsField;
            }
            set {
                this.repsField = value;
                this.RaisePropertyChanged("reps");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool repsSpecified {
            get {
                return this.repsFieldSpecified;
            }
            set {
                this.repsFieldSpecified = value;
                this.RaisePropertyChanged("repsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public short upperReps {
            get {
                return this.upperRepsField;
            }
            set {
                this.upperRepsField = value;
                this.RaisePropertyChanged("upperReps");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upperRepsSpecified {
            get {
                return this.upperRepsFieldSpecified;
            }
            set {
                this.upperRepsFieldSpecified = value;
                this.RaisePropertyChanged("upperRepsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public short seconds {
            get {
                return this.secondsField;
            }
            set {
                this.secondsField = value;
                this.RaisePropertyChanged("seconds");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secondsSpecified {
            get {
                return this.secondsFieldSpecified;
            }
            set {
                this.secondsFieldSpecified = value;
                this.RaisePropertyChanged("secondsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public long date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
                this.RaisePropertyChanged("date");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
                this.RaisePropertyChanged("dateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public byte historicReps {
            get {
                return this.historicRepsField;
            }
            set {
                this.historicRepsField = value;
                this.RaisePropertyChanged("historicReps");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool historicRepsSpecified {
            get {
                return this.historicRepsFieldSpecified;
            }
            set {
                this.historicRepsFieldSpecified = value;
                this.RaisePropertyChanged("historicRepsSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public short historicWeight {
            get {
                return this.historicWeightField;
            }
            set {
                this.historicWeightField = value;
                this.RaisePropertyChanged("historicWeight");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool historicWeightSpecified {
            get {
                return this.historicWeightFieldSpecified;
            }
            set {
                this.historicWeightFieldSpecified = value;
                this.RaisePropertyChanged("historicWeightSpecified");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eltavik.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class EquipmentGroup : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid idField;
        
        private bool requiresAllField;
        
        private Equipment[] equipmentListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool requiresAll {
            get {
                return this.requiresAllField;
            }
            set {
                this.requiresAllField = value;
                this.RaisePropertyChanged("requiresAll");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("equipmentList", IsNullable=true, Order=2)]
        public Equipment[] equipmentList {
            get {
                return this.equipmentListField;
            }
            set {
                this.equipmentListField = value;
                this.RaisePropertyChanged("equipmentList");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eltavik.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class Equipment : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid idField;
        
        private string nameField;
        
        private string pictureFileNameField;
        
        private System.Nullable<bool> userHasThisField;
        
        private bool variableWeightField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string pictureFileName {
            get {
                return this.pictureFileNameField;
            }
            set {
                this.pictureFileNameField = value;
                this.RaisePropertyChanged("pictureFileName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<bool> userHasThis {
            get {
                return this.userHasThisField;
            }
            set {
                this.userHasThisField = value;
                this.RaisePropertyChanged("userHasThis");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool variableWeight {
            get {
                return this.variableWeightField;
            }
            set {
                this.variableWeightField = value;
                this.RaisePropertyChanged("variableWeight");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
