namespace EltaVik.PTService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkoutRoutine", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetWorkoutRoutineRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public System.Guid userid;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=1)]
        public System.Nullable<long> longDateOfRoutine;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=2)]
        public string languageID;
        
        public GetWorkoutRoutineRequest() {
        }
        
        public GetWorkoutRoutineRequest(System.Guid userid, System.Nullable<long> longDateOfRoutine, string languageID) {
            this.userid = userid;
            this.longDateOfRoutine = longDateOfRoutine;
            this.languageID = languageID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkoutRoutineResponse", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetWorkoutRoutineResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public EltaVik.PTService.Routine GetWorkoutRoutineResult;
        
        public GetWorkoutRoutineResponse() {
        }
        
        public GetWorkoutRoutineResponse(EltaVik.PTService.Routine GetWorkoutRoutineResult) {
            this.GetWorkoutRoutineResult = GetWorkoutRoutineResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkoutRoutine2", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetWorkoutRoutine2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public System.Guid userid;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=1)]
        public System.Nullable<long> longDateOfRoutine;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=2)]
        public bool homeTravel;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=3)]
        public string languageID;
        
        public GetWorkoutRoutine2Request() {
        }
        
        public GetWorkoutRoutine2Request(System.Guid userid, System.Nullable<long> longDateOfRoutine, bool homeTravel, string languageID) {
            this.userid = userid;
            this.longDateOfRoutine = longDateOfRoutine;
            this.homeTravel = homeTravel;
            this.languageID = languageID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkoutRoutine2Response", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetWorkoutRoutine2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public EltaVik.PTService.Routine2 GetWorkoutRoutine2Result;
        
        public GetWorkoutRoutine2Response() {
        }
        
        public GetWorkoutRoutine2Response(EltaVik.PTService.Routine2 GetWorkoutRoutine2Result) {
            this.GetWorkoutRoutine2Result = GetWorkoutRoutine2Result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkoutRoutine3", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetWorkoutRoutine3Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public System.Guid userid;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=1)]
        public System.Nullable<long> longDateOfRoutine;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=2)]
        public bool homeTravel;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=3)]
        public string languageID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=4)]
        public string email;
        
        public GetWorkoutRoutine3Request() {
        }
        
        public GetWorkoutRoutine3Request(System.Guid userid, System.Nullable<long> longDateOfRoutine, bool homeTravel, string languageID, string email) {
            this.userid = userid;
            this.longDateOfRoutine = longDateOfRoutine;
            this.homeTravel = homeTravel;
            this.languageID = languageID;
            this.email = email;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetWorkoutRoutine3Response", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetWorkoutRoutine3Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public EltaVik.PTService.Routine2 GetWorkoutRoutine3Result;
        
        public GetWorkoutRoutine3Response() {
        }
        
        public GetWorkoutRoutine3Response(EltaVik.PTService.Routine2 GetWorkoutRoutine3Result) {
            this.GetWorkoutRoutine3Result = GetWorkoutRoutine3Result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUser", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AddUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public string email;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=1)]
        public string password;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=2)]
        public char gender;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=3)]
        public long longBirthdate;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=4)]
        public byte experienceID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=5)]
        public short weight;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=6)]
        public byte height;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=7)]
        public System.Nullable<System.Guid> id;
        
        [System.Xml.Serialization.XmlElementAttribute("equipment", IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=8)]
        public System.Guid[] equipment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=9)]
        public string languageID;
        
        public AddUserRequest() {
        }
        
        public AddUserRequest(string email, string password, char gender, long longBirthdate, byte experienceID, short weight, byte height, System.Nullable<System.Guid> id, System.Guid[] equipment, string languageID) {
            this.email = email;
            this.password = password;
            this.gender = gender;
            this.longBirthdate = longBirthdate;
            this.experienceID = experienceID;
            this.weight = weight;
            this.height = height;
            this.id = id;
            this.equipment = equipment;
            this.languageID = languageID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddUserResponse", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AddUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public EltaVik.PTService.UserInfo AddUserResult;
        
        public AddUserResponse() {
        }
        
        public AddUserResponse(EltaVik.PTService.UserInfo AddUserResult) {
            this.AddUserResult = AddUserResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExperienceChoicesResponse", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetExperienceChoicesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public EltaVik.PTService.Experience[] GetExperienceChoicesResult;
        
        public GetExperienceChoicesResponse() {
        }
        
        public GetExperienceChoicesResponse(EltaVik.PTService.Experience[] GetExperienceChoicesResult) {
            this.GetExperienceChoicesResult = GetExperienceChoicesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEquipmentChoicesResponse", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEquipmentChoicesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public EltaVik.PTService.Equipment[] GetEquipmentChoicesResult;
        
        public GetEquipmentChoicesResponse() {
        }
        
        public GetEquipmentChoicesResponse(EltaVik.PTService.Equipment[] GetEquipmentChoicesResult) {
            this.GetEquipmentChoicesResult = GetEquipmentChoicesResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEquipmentChoicesCurve", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEquipmentChoicesCurveRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public System.Nullable<System.Guid> id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=1)]
        public string languageID;
        
        public GetEquipmentChoicesCurveRequest() {
        }
        
        public GetEquipmentChoicesCurveRequest(System.Nullable<System.Guid> id, string languageID) {
            this.id = id;
            this.languageID = languageID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEquipmentChoicesCurveResponse", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEquipmentChoicesCurveResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public EltaVik.PTService.Equipment[] GetEquipmentChoicesCurveResult;
        
        public GetEquipmentChoicesCurveResponse() {
        }
        
        public GetEquipmentChoicesCurveResponse(EltaVik.PTService.Equipment[] GetEquipmentChoicesCurveResult) {
            this.GetEquipmentChoicesCurveResult = GetEquipmentChoicesCurveResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetWorkoutRoutineCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetWorkoutRoutineCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EltaVik.PTService.Routine Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EltaVik.PTService.Routine)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetWorkoutRoutine2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetWorkoutRoutine2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EltaVik.PTService.Routine2 Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EltaVik.PTService.Routine2)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetExperienceChoicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetExperienceChoicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EltaVik.PTService.Experience[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EltaVik.PTService.Experience[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetEquipmentChoicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetEquipmentChoicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EltaVik.PTService.Equipment[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EltaVik.PTService.Equipment[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetUserHistory2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetUserHistory2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EltaVik.PTService.CategoryHistory[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EltaVik.PTService.CategoryHistory[])(this.results[0]));
            }
        }
    }
}
