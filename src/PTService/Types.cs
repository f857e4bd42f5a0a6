namespace EltaVik.PTService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eltavik.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class QA : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string questionField;
        
        private string answerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string question {
            get {
                return this.questionField;
            }
            set {
                this.questionField = value;
                this.RaisePropertyChanged("question");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string answer {
            get {
                return this.answerField;
            }
            set {
                this.answerField = value;
                this.RaisePropertyChanged("answer");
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
    public partial class Routine : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string currentLevelField;
        
        private string messageWhenFinishedField;
        
        private Circuit[] circuitsField;
        
        private int dayField;
        
        private int weekField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string currentLevel {
            get {
                return this.currentLevelField;
            }
            set {
                this.currentLevelField = value;
                this.RaisePropertyChanged("currentLevel");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string messageWhenFinished {
            get {
                return this.messageWhenFinishedField;
            }
            set {
                this.messageWhenFinishedField = value;
                this.RaisePropertyChanged("messageWhenFinished");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("circuits", IsNullable=true, Order=2)]
        public Circuit[] circuits {
            get {
                return this.circuitsField;
            }
            set {
                this.circuitsField = value;
                this.RaisePropertyChanged("circuits");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
                this.RaisePropertyChanged("day");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int week {
            get {
                return this.weekField;
            }
            set {
                this.weekField = value;
                this.RaisePropertyChanged("week");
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
    public partial class Routine2 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string currentLevelField;
        
        private string messageWhenFinishedField;
        
        private Circuit[] circuitsField;
        
        private int dayField;
        
        private int weekField;
        
        private WorkoutSets[] setsInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string currentLevel {
            get {
                return this.currentLevelField;
            }
            set {
                this.currentLevelField = value;
                this.RaisePropertyChanged("currentLevel");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string messageWhenFinished {
            get {
                return this.messageWhenFinishedField;
            }
            set {
                this.messageWhenFinishedField = value;
                this.RaisePropertyChanged("messageWhenFinished");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("circuits", IsNullable=true, Order=2)]
        public Circuit[] circuits {
            get {
                return this.circuitsField;
            }
            set {
                this.circuitsField = value;
                this.RaisePropertyChanged("circuits");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
                this.RaisePropertyChanged("day");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int week {
            get {
                return this.weekField;
            }
            set {
                this.weekField = value;
                this.RaisePropertyChanged("week");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("setsInfo", IsNullable=true, Order=5)]
        public WorkoutSets[] setsInfo {
            get {
                return this.setsInfoField;
            }
            set {
                this.setsInfoField = value;
                this.RaisePropertyChanged("setsInfo");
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
    public partial class Circuit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private Exercise[] exercisesField;
        
        private int setsField;
        
        private int restSecondsField;
        
        private bool restIsGuidelineField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("exercises", IsNullable=true, Order=0)]
        public Exercise[] exercises {
            get {
                return this.exercisesField;
            }
            set {
                this.exercisesField = value;
                this.RaisePropertyChanged("exercises");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("sets");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int restSeconds {
            get {
                return this.restSecondsField;
            }
            set {
                this.restSecondsField = value;
                this.RaisePropertyChanged("restSeconds");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool restIsGuideline {
            get {
                return this.restIsGuidelineField;
            }
            set {
                this.restIsGuidelineField = value;
                this.RaisePropertyChanged("restIsGuideline");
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
    public partial class WorkoutSets : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int minutesField;
        
        private int numSetsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int minutes {
            get {
                return this.minutesField;
            }
            set {
                this.minutesField = value;
                this.RaisePropertyChanged("minutes");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int numSets {
            get {
                return this.numSetsField;
            }
            set {
                this.numSetsField = value;
                this.RaisePropertyChanged("numSets");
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
    public partial class UserInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid idField;
        
        private string emailField;
        
        private char genderField;
        
        private short heightInchesField;
        
        private short weightPoundsField;
        
        private long birthdateField;
        
        private short experienceField;
        
        private Equipment[] equipmentField;
        
        private int workoutsPerWeekField;
        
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
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("email");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public char gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
                this.RaisePropertyChanged("gender");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short heightInches {
            get {
                return this.heightInchesField;
            }
            set {
                this.heightInchesField = value;
                this.RaisePropertyChanged("heightInches");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public short weightPounds {
            get {
                return this.weightPoundsField;
            }
            set {
                this.weightPoundsField = value;
                this.RaisePropertyChanged("weightPounds");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long birthdate {
            get {
                return this.birthdateField;
            }
            set {
                this.birthdateField = value;
                this.RaisePropertyChanged("birthdate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public short experience {
            get {
                return this.experienceField;
            }
            set {
                this.experienceField = value;
                this.RaisePropertyChanged("experience");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("equipment", IsNullable=true, Order=7)]
        public Equipment[] equipment {
            get {
                return this.equipmentField;
            }
            set {
                this.equipmentField = value;
                this.RaisePropertyChanged("equipment");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int workoutsPerWeek {
            get {
                return this.workoutsPerWeekField;
            }
            set {
                this.workoutsPerWeekField = value;
                this.RaisePropertyChanged("workoutsPerWeek");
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
    public partial class Experience : object, System.ComponentModel.INotifyPropertyChanged {
        
        private byte idField;
        
        private string descriptionField;
        
        private string welcomeMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte id {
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
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string welcomeMessage {
            get {
                return this.welcomeMessageField;
            }
            set {
                this.welcomeMessageField = value;
                this.RaisePropertyChanged("welcomeMessage");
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
    public partial class CategoryHistory : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string categoryField;
        
        private ExerciseHistory[] historyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
                this.RaisePropertyChanged("category");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("history", IsNullable=true, Order=1)]
        public ExerciseHistory[] history {
            get {
                return this.historyField;
            }
            set {
                this.historyField = value;
                this.RaisePropertyChanged("history");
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
    public partial class ExerciseHistory : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string exerciseField;
        
        private ExerciseInfo[] infoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string exercise {
            get {
                return this.exerciseField;
            }
            set {
                this.exerciseField = value;
                this.RaisePropertyChanged("exercise");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("info", IsNullable=true, Order=1)]
        public ExerciseInfo[] info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
                this.RaisePropertyChanged("info");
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
    public partial class ExerciseInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long dateField;
        
        private short setsField;
        
        private short repsField;
        
        private short weightUsedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public short sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("sets");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short weightUsed {
            get {
                return this.weightUsedField;
            }
            set {
                this.weightUsedField = value;
                this.RaisePropertyChanged("weightUsed");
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
    public partial class ExerciseHistoryInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Guid useridField;
        
        private System.Guid circuitidField;
        
        private System.Guid exerciseidField;
        
        private long dateField;
        
        private short repsField;
        
        private short weightUsedField;
        
        private short setsField;
        
        private short secondsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.Guid userid {
            get {
                return this.useridField;
            }
            set {
                this.useridField = value;
                this.RaisePropertyChanged("userid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.Guid circuitid {
            get {
                return this.circuitidField;
            }
            set {
                this.circuitidField = value;
                this.RaisePropertyChanged("circuitid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.Guid exerciseid {
            get {
                return this.exerciseidField;
            }
            set {
                this.exerciseidField = value;
                this.RaisePropertyChanged("exerciseid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public short weightUsed {
            get {
                return this.weightUsedField;
            }
            set {
                this.weightUsedField = value;
                this.RaisePropertyChanged("weightUsed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public short sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("sets");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public short seconds {
            get {
                return this.secondsField;
            }
            set {
                this.secondsField = value;
                this.RaisePropertyChanged("seconds");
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
