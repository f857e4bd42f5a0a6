namespace EltaVik.PTService {
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://fitness-service.example/", ConfigurationName="PTService.ServiceSoap")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetAlternateExercises2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetAlternateExercises2(EltaVik.PTService.GetAlternateExercises2Request request, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.GetAlternateExercises2Response EndGetAlternateExercises2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetAlternateExercises", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetAlternateExercises(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, string languageID, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.Exercise[] EndGetAlternateExercises(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetWorkoutRoutine", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetWorkoutRoutine(EltaVik.PTService.GetWorkoutRoutineRequest request, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.GetWorkoutRoutineResponse EndGetWorkoutRoutine(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetWorkoutRoutine2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetWorkoutRoutine2(EltaVik.PTService.GetWorkoutRoutine2Request request, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.GetWorkoutRoutine2Response EndGetWorkoutRoutine2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetWorkoutRoutine3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetWorkoutRoutine3(EltaVik.PTService.GetWorkoutRoutine3Request request, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.GetWorkoutRoutine3Response EndGetWorkoutRoutine3(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetInfoForUserID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetInfoForUserID(System.Guid uid, string languageID, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.UserInfo EndGetInfoForUserID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetUserInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetUserInfo(string email, string password, string languageID, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.UserInfo EndGetUserInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/UpdateUserEmail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginUpdateUserEmail(System.Guid id, string email, System.AsyncCallback callback, object asyncState);
        
        void EndUpdateUserEmail(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/AddUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginAddUser(EltaVik.PTService.AddUserRequest request, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.AddUserResponse EndAddUser(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/ChangeUserPassword", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginChangeUserPassword(string email, string oldPassword, string newPassword, System.AsyncCallback callback, object asyncState);
        
        bool EndChangeUserPassword(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetExperienceChoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetExperienceChoices(EltaVik.PTService.GetExperienceChoicesRequest request, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.GetExperienceChoicesResponse EndGetExperienceChoices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetEquipmentChoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetEquipmentChoices(EltaVik.PTService.GetEquipmentChoicesRequest request, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.GetEquipmentChoicesResponse EndGetEquipmentChoices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetEquipmentChoicesCurve", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetEquipmentChoicesCurve(EltaVik.PTService.GetEquipmentChoicesCurveRequest request, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.GetEquipmentChoicesCurveResponse EndGetEquipmentChoicesCurve(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/InsertUserHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginInsertUserHistory(EltaVik.PTService.ExerciseHistoryInfo info, System.AsyncCallback callback, object asyncState);
        
        void EndInsertUserHistory(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/InsertUserHistoryArray", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginInsertUserHistoryArray(EltaVik.PTService.ExerciseHistoryInfo[] infos, System.AsyncCallback callback, object asyncState);
        
        int[] EndInsertUserHistoryArray(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetUserHistory2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetUserHistory2(System.Guid id, long sinceTime, string languageID, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.CategoryHistory[] EndGetUserHistory2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetUserHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetUserHistory(System.Guid id, long sinceTime, string languageID, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.CategoryHistory[] EndGetUserHistory(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetExerciseHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetExerciseHistory(System.Guid id, System.Guid exerciseID, string languageID, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.CategoryHistory[] EndGetExerciseHistory(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/GetExerciseHistory2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginGetExerciseHistory2(System.Guid id, System.Guid exerciseID, string languageID, System.AsyncCallback callback, object asyncState);
        
        EltaVik.PTService.CategoryHistory[] EndGetExerciseHistory2(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/SendReminderEmails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginSendReminderEmails(System.AsyncCallback callback, object asyncState);
        
        bool EndSendReminderEmails(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/IsUpdateAvailable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BeginIsUpdateAvailable(string platform, string deviceType, string osVersion, string curVersion, System.AsyncCallback callback, object asyncState);
        
        string EndIsUpdateAvailable(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/getUserRecommendation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetUserRecommendation(System.Guid userid, string languageID, System.AsyncCallback callback, object asyncState);
        
        string EndgetUserRecommendation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://fitness-service.example/getJSON", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetJSON(string method, string parameters, System.AsyncCallback callback, object asyncState);
        
        string EndgetJSON(System.IAsyncResult result);
    }
}
