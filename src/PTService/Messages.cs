namespace EltaVik.PTService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAlternateExercises2", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAlternateExercises2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public System.Guid userid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=1)]
        public System.Guid exerciseid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=2)]
        public bool allowEquipment;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=3)]
        public byte count;
        
        [System.Xml.Serialization.XmlElementAttribute("workoutExercises", IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=4)]
        public System.Nullable<System.Guid>[] workoutExercises;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=5)]
        public string languageID;
        
        public GetAlternateExercises2Request() {
        }
        
        public GetAlternateExercises2Request(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, System.Nullable<System.Guid>[] workoutExercises, string languageID) {
            this.userid = userid;
            this.exerciseid = exerciseid;
            this.allowEquipment = allowEquipment;
            this.count = count;
            this.workoutExercises = workoutExercises;
            this.languageID = languageID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAlternateExercises2Response", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetAlternateExercises2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public EltaVik.PTService.Exercise[] GetAlternateExercises2Result;
        
        public GetAlternateExercises2Response() {
        }
        
        public GetAlternateExercises2Response(EltaVik.PTService.Exercise[] GetAlternateExercises2Result) {
            this.GetAlternateExercises2Result = GetAlternateExercises2Result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetExperienceChoices", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetExperienceChoicesRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public System.Nullable<System.Guid> id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=1)]
        public string languageID;
        
        public GetExperienceChoicesRequest() {
        }
        
        public GetExperienceChoicesRequest(System.Nullable<System.Guid> id, string languageID) {
            this.id = id;
            this.languageID = languageID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetEquipmentChoices", WrapperNamespace="http://workout-service.example/", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetEquipmentChoicesRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=0)]
        public System.Nullable<System.Guid> id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://workout-service.example/", Order=1)]
        public string languageID;
        
        public GetEquipmentChoicesRequest() {
        }
        
        public GetEquipmentChoicesRequest(System.Nullable<System.Guid> id, string languageID) {
            this.id = id;
            this.languageID = languageID;
        }
    }
}
