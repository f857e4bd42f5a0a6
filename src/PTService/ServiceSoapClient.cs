namespace EltaVik.PTService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceSoapClient : Microsoft.Phone.PhoneClientBase<ServiceSoap>, ServiceSoap {
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetAlternateExercises2Delegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetAlternateExercises2Delegate;
        
        private System.Threading.SendOrPostCallback onGetAlternateExercises2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetAlternateExercisesDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetAlternateExercisesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAlternateExercisesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetWorkoutRoutineDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetWorkoutRoutineDelegate;
        
        private System.Threading.SendOrPostCallback onGetWorkoutRoutineCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetWorkoutRoutine2Delegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetWorkoutRoutine2Delegate;
        
        private System.Threading.SendOrPostCallback onGetWorkoutRoutine2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetWorkoutRoutine3Delegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetWorkoutRoutine3Delegate;
        
        private System.Threading.SendOrPostCallback onGetWorkoutRoutine3CompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetInfoForUserIDDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetInfoForUserIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetInfoForUserIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetUserInfoDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetUserInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginUpdateUserEmailDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndUpdateUserEmailDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateUserEmailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginAddUserDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndAddUserDelegate;
        
        private System.Threading.SendOrPostCallback onAddUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginChangeUserPasswordDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndChangeUserPasswordDelegate;
        
        private System.Threading.SendOrPostCallback onChangeUserPasswordCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetExperienceChoicesDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetExperienceChoicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetExperienceChoicesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetEquipmentChoicesDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetEquipmentChoicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetEquipmentChoicesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetEquipmentChoicesCurveDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetEquipmentChoicesCurveDelegate;
        
        private System.Threading.SendOrPostCallback onGetEquipmentChoicesCurveCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginInsertUserHistoryDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndInsertUserHistoryDelegate;
        
        private System.Threading.SendOrPostCallback onInsertUserHistoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginInsertUserHistoryArrayDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndInsertUserHistoryArrayDelegate;
        
        private System.Threading.SendOrPostCallback onInsertUserHistoryArrayCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetUserHistory2Delegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetUserHistory2Delegate;
        
        private System.Threading.SendOrPostCallback onGetUserHistory2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetUserHistoryDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetUserHistoryDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserHistoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetExerciseHistoryDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetExerciseHistoryDelegate;
        
        private System.Threading.SendOrPostCallback onGetExerciseHistoryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginGetExerciseHistory2Delegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndGetExerciseHistory2Delegate;
        
        private System.Threading.SendOrPostCallback onGetExerciseHistory2CompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginSendReminderEmailsDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndSendReminderEmailsDelegate;
        
        private System.Threading.SendOrPostCallback onSendReminderEmailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginIsUpdateAvailableDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndIsUpdateAvailableDelegate;
        
        private System.Threading.SendOrPostCallback onIsUpdateAvailableCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBegingetUserRecommendationDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndgetUserRecommendationDelegate;
        
        private System.Threading.SendOrPostCallback ongetUserRecommendationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBegingetJSONDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndgetJSONDelegate;
        
        private System.Threading.SendOrPostCallback ongetJSONCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCoo" +
                            "kieContainerBindingElement.");
                }
            }
        }

        /// <remarks/>
        public event System.EventHandler<GetAlternateExercises2CompletedEventArgs> GetAlternateExercises2Completed;
        
        /// <remarks/>
        public event System.EventHandler<GetAlternateExercisesCompletedEventArgs> GetAlternateExercisesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetWorkoutRoutineCompletedEventArgs> GetWorkoutRoutineCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetWorkoutRoutine2CompletedEventArgs> GetWorkoutRoutine2Completed;
        
        /// <remarks/>
        public event System.EventHandler<GetWorkoutRoutine3CompletedEventArgs> GetWorkoutRoutine3Completed;
        
        /// <remarks/>
        public event System.EventHandler<GetInfoForUserIDCompletedEventArgs> GetInfoForUserIDCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserInfoCompletedEventArgs> GetUserInfoCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateUserEmailCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddUserCompletedEventArgs> AddUserCompleted;
        
        /// <remarks/>
        public event System.EventHandler<ChangeUserPasswordCompletedEventArgs> ChangeUserPasswordCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetExperienceChoicesCompletedEventArgs> GetExperienceChoicesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetEquipmentChoicesCompletedEventArgs> GetEquipmentChoicesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetEquipmentChoicesCurveCompletedEventArgs> GetEquipmentChoicesCurveCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> InsertUserHistoryCompleted;
        
        /// <remarks/>
        public event System.EventHandler<InsertUserHistoryArrayCompletedEventArgs> InsertUserHistoryArrayCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetUserHistory2CompletedEventArgs> GetUserHistory2Completed;
        
        /// <remarks/>
        public event System.EventHandler<GetUserHistoryCompletedEventArgs> GetUserHistoryCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetExerciseHistoryCompletedEventArgs> GetExerciseHistoryCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetExerciseHistory2CompletedEventArgs> GetExerciseHistory2Completed;
        
        /// <remarks/>
        public event System.EventHandler<SendReminderEmailsCompletedEventArgs> SendReminderEmailsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<IsUpdateAvailableCompletedEventArgs> IsUpdateAvailableCompleted;
        
        /// <remarks/>
        public event System.EventHandler<getUserRecommendationCompletedEventArgs> getUserRecommendationCompleted;
        
        /// <remarks/>
        public event System.EventHandler<getJSONCompletedEventArgs> getJSONCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetAlternateExercises2(GetAlternateExercises2Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAlternateExercises2(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetAlternateExercises2(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, System.Nullable<System.Guid>[] workoutExercises, string languageID, System.AsyncCallback callback, object asyncState) {
            GetAlternateExercises2Request inValue = new GetAlternateExercises2Request();
            inValue.userid = userid;
            inValue.exerciseid = exerciseid;
            inValue.allowEquipment = allowEquipment;
            inValue.count = count;
            inValue.workoutExercises = workoutExercises;
            inValue.languageID = languageID;
            return ((ServiceSoap)(this)).BeginGetAlternateExercises2(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAlternateExercises2Response ServiceSoap.EndGetAlternateExercises2(System.IAsyncResult result) {
            return base.Channel.EndGetAlternateExercises2(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EltaVik.PTService.Exercise[] EndGetAlternateExercises2(System.IAsyncResult result) {
            GetAlternateExercises2Response retVal = ((ServiceSoap)(this)).EndGetAlternateExercises2(result);
            return retVal.GetAlternateExercises2Result;
        }
        
        private System.IAsyncResult OnBeginGetAlternateExercises2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userid = ((System.Guid)(inValues[0]));
            System.Guid exerciseid = ((System.Guid)(inValues[1]));
            bool allowEquipment = ((bool)(inValues[2]));
            byte count = ((byte)(inValues[3]));
            System.Nullable<System.Guid>[] workoutExercises = ((System.Nullable<System.Guid>[])(inValues[4]));
            string languageID = ((string)(inValues[5]));
            return this.BeginGetAlternateExercises2(userid, exerciseid, allowEquipment, count, workoutExercises, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetAlternateExercises2(System.IAsyncResult result) {
            EltaVik.PTService.Exercise[] retVal = this.EndGetAlternateExercises2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAlternateExercises2Completed(object state) {
            if ((this.GetAlternateExercises2Completed != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAlternateExercises2Completed(this, new GetAlternateExercises2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAlternateExercises2Async(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, System.Nullable<System.Guid>[] workoutExercises, string languageID) {
            this.GetAlternateExercises2Async(userid, exerciseid, allowEquipment, count, workoutExercises, languageID, null);
        }
        
        /// <remarks/>
        public void GetAlternateExercises2Async(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, System.Nullable<System.Guid>[] workoutExercises, string languageID, object userState) {
            if ((this.onBeginGetAlternateExercises2Delegate == null)) {
                this.onBeginGetAlternateExercises2Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetAlternateExercises2);
            }
            if ((this.onEndGetAlternateExercises2Delegate == null)) {
                this.onEndGetAlternateExercises2Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetAlternateExercises2);
            }
            if ((this.onGetAlternateExercises2CompletedDelegate == null)) {
                this.onGetAlternateExercises2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAlternateExercises2Completed);
            }
            base.InvokeAsync(this.onBeginGetAlternateExercises2Delegate, new object[] {
                        userid,
                        exerciseid,
                        allowEquipment,
                        count,
                        workoutExercises,
                        languageID}, this.onEndGetAlternateExercises2Delegate, this.onGetAlternateExercises2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetAlternateExercises(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, string languageID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAlternateExercises(userid, exerciseid, allowEquipment, count, languageID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EltaVik.PTService.Exercise[] ServiceSoap.EndGetAlternateExercises(System.IAsyncResult result) {
            return base.Channel.EndGetAlternateExercises(result);
        }
        
        private System.IAsyncResult OnBeginGetAlternateExercises(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userid = ((System.Guid)(inValues[0]));
            System.Guid exerciseid = ((System.Guid)(inValues[1]));
            bool allowEquipment = ((bool)(inValues[2]));
            byte count = ((byte)(inValues[3]));
            string languageID = ((string)(inValues[4]));
            return ((ServiceSoap)(this)).BeginGetAlternateExercises(userid, exerciseid, allowEquipment, count, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetAlternateExercises(System.IAsyncResult result) {
            EltaVik.PTService.Exercise[] retVal = ((ServiceSoap)(this)).EndGetAlternateExercises(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAlternateExercisesCompleted(object state) {
            if ((this.GetAlternateExercisesCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAlternateExercisesCompleted(this, new GetAlternateExercisesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetAlternateExercisesAsync(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, string languageID) {
            this.GetAlternateExercisesAsync(userid, exerciseid, allowEquipment, count, languageID, null);
        }
        
        /// <remarks/>
        public void GetAlternateExercisesAsync(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, string languageID, object userState) {
            if ((this.onBeginGetAlternateExercisesDelegate == null)) {
                this.onBeginGetAlternateExercisesDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetAlternateExercises);
            }
            if ((this.onEndGetAlternateExercisesDelegate == null)) {
                this.onEndGetAlternateExercisesDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetAlternateExercises);
            }
            if ((this.onGetAlternateExercisesCompletedDelegate == null)) {
                this.onGetAlternateExercisesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAlternateExercisesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAlternateExercisesDelegate, new object[] {
                        userid,
                        exerciseid,
                        allowEquipment,
                        count,
                        languageID}, this.onEndGetAlternateExercisesDelegate, this.onGetAlternateExercisesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetWorkoutRoutine(GetWorkoutRoutineRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWorkoutRoutine(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetWorkoutRoutine(System.Guid userid, System.Nullable<long> longDateOfRoutine, string languageID, System.AsyncCallback callback, object asyncState) {
            GetWorkoutRoutineRequest inValue = new GetWorkoutRoutineRequest();
            inValue.userid = userid;
            inValue.longDateOfRoutine = longDateOfRoutine;
            inValue.languageID = languageID;
            return ((ServiceSoap)(this)).BeginGetWorkoutRoutine(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWorkoutRoutineResponse ServiceSoap.EndGetWorkoutRoutine(System.IAsyncResult result) {
            return base.Channel.EndGetWorkoutRoutine(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EltaVik.PTService.Routine EndGetWorkoutRoutine(System.IAsyncResult result) {
            GetWorkoutRoutineResponse retVal = ((ServiceSoap)(this)).EndGetWorkoutRoutine(result);
            return retVal.GetWorkoutRoutineResult;
        }
        
        private System.IAsyncResult OnBeginGetWorkoutRoutine(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userid = ((System.Guid)(inValues[0]));
            System.Nullable<long> longDateOfRoutine = ((System.Nullable<long>)(inValues[1]));
            string languageID = ((string)(inValues[2]));
            return this.BeginGetWorkoutRoutine(userid, longDateOfRoutine, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetWorkoutRoutine(System.IAsyncResult result) {
            EltaVik.PTService.Routine retVal = this.EndGetWorkoutRoutine(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWorkoutRoutineCompleted(object state) {
            if ((this.GetWorkoutRoutineCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetWorkoutRoutineCompleted(this, new GetWorkoutRoutineCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetWorkoutRoutineAsync(System.Guid userid, System.Nullable<long> longDateOfRoutine, string languageID) {
            this.GetWorkoutRoutineAsync(userid, longDateOfRoutine, languageID, null);
        }
        
        /// <remarks/>
        public void GetWorkoutRoutineAsync(System.Guid userid, System.Nullable<long> longDateOfRoutine, string languageID, object userState) {
            if ((this.onBeginGetWorkoutRoutineDelegate == null)) {
                this.onBeginGetWorkoutRoutineDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetWorkoutRoutine);
            }
            if ((this.onEndGetWorkoutRoutineDelegate == null)) {
                this.onEndGetWorkoutRoutineDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetWorkoutRoutine);
            }
            if ((this.onGetWorkoutRoutineCompletedDelegate == null)) {
                this.onGetWorkoutRoutineCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWorkoutRoutineCompleted);
            }
            base.InvokeAsync(this.onBeginGetWorkoutRoutineDelegate, new object[] {
                        userid,
                        longDateOfRoutine,
                        languageID}, this.onEndGetWorkoutRoutineDelegate, this.onGetWorkoutRoutineCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetWorkoutRoutine2(GetWorkoutRoutine2Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWorkoutRoutine2(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetWorkoutRoutine2(System.Guid userid, System.Nullable<long> longDateOfRoutine, bool homeTravel, string languageID, System.AsyncCallback callback, object asyncState) {
            GetWorkoutRoutine2Request inValue = new GetWorkoutRoutine2Request();
            inValue.userid = userid;
            inValue.longDateOfRoutine = longDateOfRoutine;
            inValue.homeTravel = homeTravel;
            inValue.languageID = languageID;
            return ((ServiceSoap)(this)).BeginGetWorkoutRoutine2(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWorkoutRoutine2Response ServiceSoap.EndGetWorkoutRoutine2(System.IAsyncResult result) {
            return base.Channel.EndGetWorkoutRoutine2(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EltaVik.PTService.Routine2 EndGetWorkoutRoutine2(System.IAsyncResult result) {
            GetWorkoutRoutine2Response retVal = ((ServiceSoap)(this)).EndGetWorkoutRoutine2(result);
            return retVal.GetWorkoutRoutine2Result;
        }
        
        private System.IAsyncResult OnBeginGetWorkoutRoutine2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userid = ((System.Guid)(inValues[0]));
            System.Nullable<long> longDateOfRoutine = ((System.Nullable<long>)(inValues[1]));
            bool homeTravel = ((bool)(inValues[2]));
            string languageID = ((string)(inValues[3]));
            return this.BeginGetWorkoutRoutine2(userid, longDateOfRoutine, homeTravel, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetWorkoutRoutine2(System.IAsyncResult result) {
            EltaVik.PTService.Routine2 retVal = this.EndGetWorkoutRoutine2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWorkoutRoutine2Completed(object state) {
            if ((this.GetWorkoutRoutine2Completed != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetWorkoutRoutine2Completed(this, new GetWorkoutRoutine2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetWorkoutRoutine2Async(System.Guid userid, System.Nullable<long> longDateOfRoutine, bool homeTravel, string languageID) {
            this.GetWorkoutRoutine2Async(userid, longDateOfRoutine, homeTravel, languageID, null);
        }
        
        /// <remarks/>
        public void GetWorkoutRoutine2Async(System.Guid userid, System.Nullable<long> longDateOfRoutine, bool homeTravel, string languageID, object userState) {
            if ((this.onBeginGetWorkoutRoutine2Delegate == null)) {
                this.onBeginGetWorkoutRoutine2Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetWorkoutRoutine2);
            }
            if ((this.onEndGetWorkoutRoutine2Delegate == null)) {
                this.onEndGetWorkoutRoutine2Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetWorkoutRoutine2);
            }
            if ((this.onGetWorkoutRoutine2CompletedDelegate == null)) {
                this.onGetWorkoutRoutine2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWorkoutRoutine2Completed);
            }
            base.InvokeAsync(this.onBeginGetWorkoutRoutine2Delegate, new object[] {
                        userid,
                        longDateOfRoutine,
                        homeTravel,
                        languageID}, this.onEndGetWorkoutRoutine2Delegate, this.onGetWorkoutRoutine2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetWorkoutRoutine3(GetWorkoutRoutine3Request request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetWorkoutRoutine3(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetWorkoutRoutine3(System.Guid userid, System.Nullable<long> longDateOfRoutine, bool homeTravel, string languageID, string email, System.AsyncCallback callback, object asyncState) {
            GetWorkoutRoutine3Request inValue = new GetWorkoutRoutine3Request();
            inValue.userid = userid;
            inValue.longDateOfRoutine = longDateOfRoutine;
            inValue.homeTravel = homeTravel;
            inValue.languageID = languageID;
            inValue.email = email;
            return ((ServiceSoap)(this)).BeginGetWorkoutRoutine3(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetWorkoutRoutine3Response ServiceSoap.EndGetWorkoutRoutine3(System.IAsyncResult result) {
            return base.Channel.EndGetWorkoutRoutine3(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EltaVik.PTService.Routine2 EndGetWorkoutRoutine3(System.IAsyncResult result) {
            GetWorkoutRoutine3Response retVal = ((ServiceSoap)(this)).EndGetWorkoutRoutine3(result);
            return retVal.GetWorkoutRoutine3Result;
        }
        
        private System.IAsyncResult OnBeginGetWorkoutRoutine3(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userid = ((System.Guid)(inValues[0]));
            System.Nullable<long> longDateOfRoutine = ((System.Nullable<long>)(inValues[1]));
            bool homeTravel = ((bool)(inValues[2]));
            string languageID = ((string)(inValues[3]));
            string email = ((string)(inValues[4]));
            return this.BeginGetWorkoutRoutine3(userid, longDateOfRoutine, homeTravel, languageID, email, callback, asyncState);
        }
        
        private object[] OnEndGetWorkoutRoutine3(System.IAsyncResult result) {
            EltaVik.PTService.Routine2 retVal = this.EndGetWorkoutRoutine3(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetWorkoutRoutine3Completed(object state) {
            if ((this.GetWorkoutRoutine3Completed != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetWorkoutRoutine3Completed(this, new GetWorkoutRoutine3CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetWorkoutRoutine3Async(System.Guid userid, System.Nullable<long> longDateOfRoutine, bool homeTravel, string languageID, string email) {
            this.GetWorkoutRoutine3Async(userid, longDateOfRoutine, homeTravel, languageID, email, null);
        }
        
        /// <remarks/>
        public void GetWorkoutRoutine3Async(System.Guid userid, System.Nullable<long> longDateOfRoutine, bool homeTravel, string languageID, string email, object userState) {
            if ((this.onBeginGetWorkoutRoutine3Delegate == null)) {
                this.onBeginGetWorkoutRoutine3Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetWorkoutRoutine3);
            }
            if ((this.onEndGetWorkoutRoutine3Delegate == null)) {
                this.onEndGetWorkoutRoutine3Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetWorkoutRoutine3);
            }
            if ((this.onGetWorkoutRoutine3CompletedDelegate == null)) {
                this.onGetWorkoutRoutine3CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetWorkoutRoutine3Completed);
            }
            base.InvokeAsync(this.onBeginGetWorkoutRoutine3Delegate, new object[] {
                        userid,
                        longDateOfRoutine,
                        homeTravel,
                        languageID,
                        email}, this.onEndGetWorkoutRoutine3Delegate, this.onGetWorkoutRoutine3CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetInfoForUserID(System.Guid uid, string languageID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetInfoForUserID(uid, languageID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EltaVik.PTService.UserInfo ServiceSoap.EndGetInfoForUserID(System.IAsyncResult result) {
            return base.Channel.EndGetInfoForUserID(result);
        }
        
        private System.IAsyncResult OnBeginGetInfoForUserID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid uid = ((System.Guid)(inValues[0]));
            string languageID = ((string)(inValues[1]));
            return ((ServiceSoap)(this)).BeginGetInfoForUserID(uid, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetInfoForUserID(System.IAsyncResult result) {
            EltaVik.PTService.UserInfo retVal = ((ServiceSoap)(this)).EndGetInfoForUserID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetInfoForUserIDCompleted(object state) {
            if ((this.GetInfoForUserIDCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetInfoForUserIDCompleted(this, new GetInfoForUserIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetInfoForUserIDAsync(System.Guid uid, string languageID) {
            this.GetInfoForUserIDAsync(uid, languageID, null);
        }
        
        /// <remarks/>
        public void GetInfoForUserIDAsync(System.Guid uid, string languageID, object userState) {
            if ((this.onBeginGetInfoForUserIDDelegate == null)) {
                this.onBeginGetInfoForUserIDDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetInfoForUserID);
            }
            if ((this.onEndGetInfoForUserIDDelegate == null)) {
                this.onEndGetInfoForUserIDDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetInfoForUserID);
            }
            if ((this.onGetInfoForUserIDCompletedDelegate == null)) {
                this.onGetInfoForUserIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInfoForUserIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetInfoForUserIDDelegate, new object[] {
                        uid,
                        languageID}, this.onEndGetInfoForUserIDDelegate, this.onGetInfoForUserIDCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetUserInfo(string email, string password, string languageID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserInfo(email, password, languageID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EltaVik.PTService.UserInfo ServiceSoap.EndGetUserInfo(System.IAsyncResult result) {
            return base.Channel.EndGetUserInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetUserInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            string languageID = ((string)(inValues[2]));
            return ((ServiceSoap)(this)).BeginGetUserInfo(email, password, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetUserInfo(System.IAsyncResult result) {
            EltaVik.PTService.UserInfo retVal = ((ServiceSoap)(this)).EndGetUserInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserInfoCompleted(object state) {
            if ((this.GetUserInfoCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserInfoCompleted(this, new GetUserInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserInfoAsync(string email, string password, string languageID) {
            this.GetUserInfoAsync(email, password, languageID, null);
        }
        
        /// <remarks/>
        public void GetUserInfoAsync(string email, string password, string languageID, object userState) {
            if ((this.onBeginGetUserInfoDelegate == null)) {
                this.onBeginGetUserInfoDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetUserInfo);
            }
            if ((this.onEndGetUserInfoDelegate == null)) {
                this.onEndGetUserInfoDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetUserInfo);
            }
            if ((this.onGetUserInfoCompletedDelegate == null)) {
                this.onGetUserInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserInfoDelegate, new object[] {
                        email,
                        password,
                        languageID}, this.onEndGetUserInfoDelegate, this.onGetUserInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginUpdateUserEmail(System.Guid id, string email, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateUserEmail(id, email, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ServiceSoap.EndUpdateUserEmail(System.IAsyncResult result) {
            base.Channel.EndUpdateUserEmail(result);
        }
        
        private System.IAsyncResult OnBeginUpdateUserEmail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid id = ((System.Guid)(inValues[0]));
            string email = ((string)(inValues[1]));
            return ((ServiceSoap)(this)).BeginUpdateUserEmail(id, email, callback, asyncState);
        }
        
        private object[] OnEndUpdateUserEmail(System.IAsyncResult result) {
            ((ServiceSoap)(this)).EndUpdateUserEmail(result);
            return null;
        }
        
        private void OnUpdateUserEmailCompleted(object state) {
            if ((this.UpdateUserEmailCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.UpdateUserEmailCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UpdateUserEmailAsync(System.Guid id, string email) {
            this.UpdateUserEmailAsync(id, email, null);
        }
        
        /// <remarks/>
        public void UpdateUserEmailAsync(System.Guid id, string email, object userState) {
            if ((this.onBeginUpdateUserEmailDelegate == null)) {
                this.onBeginUpdateUserEmailDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginUpdateUserEmail);
            }
            if ((this.onEndUpdateUserEmailDelegate == null)) {
                this.onEndUpdateUserEmailDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndUpdateUserEmail);
            }
            if ((this.onUpdateUserEmailCompletedDelegate == null)) {
                this.onUpdateUserEmailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateUserEmailCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateUserEmailDelegate, new object[] {
                        id,
                        email}, this.onEndUpdateUserEmailDelegate, this.onUpdateUserEmailCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginAddUser(AddUserRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddUser(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginAddUser(string email, string password, char gender, long longBirthdate, byte experienceID, short weight, byte height, System.Nullable<System.Guid> id, System.Guid[] equipment, string languageID, System.AsyncCallback callback, object asyncState) {
            AddUserRequest inValue = new AddUserRequest();
            inValue.email = email;
            inValue.password = password;
            inValue.gender = gender;
            inValue.longBirthdate = longBirthdate;
            inValue.experienceID = experienceID;
            inValue.weight = weight;
            inValue.height = height;
            inValue.id = id;
            inValue.equipment = equipment;
            inValue.languageID = languageID;
            return ((ServiceSoap)(this)).BeginAddUser(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddUserResponse ServiceSoap.EndAddUser(System.IAsyncResult result) {
            return base.Channel.EndAddUser(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EltaVik.PTService.UserInfo EndAddUser(System.IAsyncResult result) {
            AddUserResponse retVal = ((ServiceSoap)(this)).EndAddUser(result);
            return retVal.AddUserResult;
        }
        
        private System.IAsyncResult OnBeginAddUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string password = ((string)(inValues[1]));
            char gender = ((char)(inValues[2]));
            long longBirthdate = ((long)(inValues[3]));
            byte experienceID = ((byte)(inValues[4]));
            short weight = ((short)(inValues[5]));
            byte height = ((byte)(inValues[6]));
            System.Nullable<System.Guid> id = ((System.Nullable<System.Guid>)(inValues[7]));
            System.Guid[] equipment = ((System.Guid[])(inValues[8]));
            string languageID = ((string)(inValues[9]));
            return this.BeginAddUser(email, password, gender, longBirthdate, experienceID, weight, height, id, equipment, languageID, callback, asyncState);
        }
        
        private object[] OnEndAddUser(System.IAsyncResult result) {
            EltaVik.PTService.UserInfo retVal = this.EndAddUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddUserCompleted(object state) {
            if ((this.AddUserCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.AddUserCompleted(this, new AddUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddUserAsync(string email, string password, char gender, long longBirthdate, byte experienceID, short weight, byte height, System.Nullable<System.Guid> id, System.Guid[] equipment, string languageID) {
            this.AddUserAsync(email, password, gender, longBirthdate, experienceID, weight, height, id, equipment, languageID, null);
        }
        
        /// <remarks/>
        public void AddUserAsync(string email, string password, char gender, long longBirthdate, byte experienceID, short weight, byte height, System.Nullable<System.Guid> id, System.Guid[] equipment, string languageID, object userState) {
            if ((this.onBeginAddUserDelegate == null)) {
                this.onBeginAddUserDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginAddUser);
            }
            if ((this.onEndAddUserDelegate == null)) {
                this.onEndAddUserDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndAddUser);
            }
            if ((this.onAddUserCompletedDelegate == null)) {
                this.onAddUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddUserCompleted);
            }
            base.InvokeAsync(this.onBeginAddUserDelegate, new object[] {
                        email,
                        password,
                        gender,
                        longBirthdate,
                        experienceID,
                        weight,
                        height,
                        id,
                        equipment,
                        languageID}, this.onEndAddUserDelegate, this.onAddUserCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginChangeUserPassword(string email, string oldPassword, string newPassword, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangeUserPassword(email, oldPassword, newPassword, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ServiceSoap.EndChangeUserPassword(System.IAsyncResult result) {
            return base.Channel.EndChangeUserPassword(result);
        }
        
        private System.IAsyncResult OnBeginChangeUserPassword(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string email = ((string)(inValues[0]));
            string oldPassword = ((string)(inValues[1]));
            string newPassword = ((string)(inValues[2]));
            return ((ServiceSoap)(this)).BeginChangeUserPassword(email, oldPassword, newPassword, callback, asyncState);
        }
        
        private object[] OnEndChangeUserPassword(System.IAsyncResult result) {
            bool retVal = ((ServiceSoap)(this)).EndChangeUserPassword(result);
            return new object[] {
                    retVal};
        }
        
        private void OnChangeUserPasswordCompleted(object state) {
            if ((this.ChangeUserPasswordCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangeUserPasswordCompleted(this, new ChangeUserPasswordCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void ChangeUserPasswordAsync(string email, string oldPassword, string newPassword) {
            this.ChangeUserPasswordAsync(email, oldPassword, newPassword, null);
        }
        
        /// <remarks/>
        public void ChangeUserPasswordAsync(string email, string oldPassword, string newPassword, object userState) {
            if ((this.onBeginChangeUserPasswordDelegate == null)) {
                this.onBeginChangeUserPasswordDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginChangeUserPassword);
            }
            if ((this.onEndChangeUserPasswordDelegate == null)) {
                this.onEndChangeUserPasswordDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndChangeUserPassword);
            }
            if ((this.onChangeUserPasswordCompletedDelegate == null)) {
                this.onChangeUserPasswordCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangeUserPasswordCompleted);
            }
            base.InvokeAsync(this.onBeginChangeUserPasswordDelegate, new object[] {
                        email,
                        oldPassword,
                        newPassword}, this.onEndChangeUserPasswordDelegate, this.onChangeUserPasswordCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetExperienceChoices(GetExperienceChoicesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExperienceChoices(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetExperienceChoices(System.Nullable<System.Guid> id, string languageID, System.AsyncCallback callback, object asyncState) {
            GetExperienceChoicesRequest inValue = new GetExperienceChoicesRequest();
            inValue.id = id;
            inValue.languageID = languageID;
            return ((ServiceSoap)(this)).BeginGetExperienceChoices(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetExperienceChoicesResponse ServiceSoap.EndGetExperienceChoices(System.IAsyncResult result) {
            return base.Channel.EndGetExperienceChoices(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EltaVik.PTService.Experience[] EndGetExperienceChoices(System.IAsyncResult result) {
            GetExperienceChoicesResponse retVal = ((ServiceSoap)(this)).EndGetExperienceChoices(result);
            return retVal.GetExperienceChoicesResult;
        }
        
        private System.IAsyncResult OnBeginGetExperienceChoices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.Guid> id = ((System.Nullable<System.Guid>)(inValues[0]));
            string languageID = ((string)(inValues[1]));
            return this.BeginGetExperienceChoices(id, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetExperienceChoices(System.IAsyncResult result) {
            EltaVik.PTService.Experience[] retVal = this.EndGetExperienceChoices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetExperienceChoicesCompleted(object state) {
            if ((this.GetExperienceChoicesCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetExperienceChoicesCompleted(this, new GetExperienceChoicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetExperienceChoicesAsync(System.Nullable<System.Guid> id, string languageID) {
            this.GetExperienceChoicesAsync(id, languageID, null);
        }
        
        /// <remarks/>
        public void GetExperienceChoicesAsync(System.Nullable<System.Guid> id, string languageID, object userState) {
            if ((this.onBeginGetExperienceChoicesDelegate == null)) {
                this.onBeginGetExperienceChoicesDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetExperienceChoices);
            }
            if ((this.onEndGetExperienceChoicesDelegate == null)) {
                this.onEndGetExperienceChoicesDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetExperienceChoices);
            }
            if ((this.onGetExperienceChoicesCompletedDelegate == null)) {
                this.onGetExperienceChoicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExperienceChoicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetExperienceChoicesDelegate, new object[] {
                        id,
                        languageID}, this.onEndGetExperienceChoicesDelegate, this.onGetExperienceChoicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetEquipmentChoices(GetEquipmentChoicesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEquipmentChoices(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetEquipmentChoices(System.Nullable<System.Guid> id, string languageID, System.AsyncCallback callback, object asyncState) {
            GetEquipmentChoicesRequest inValue = new GetEquipmentChoicesRequest();
            inValue.id = id;
            inValue.languageID = languageID;
            return ((ServiceSoap)(this)).BeginGetEquipmentChoices(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEquipmentChoicesResponse ServiceSoap.EndGetEquipmentChoices(System.IAsyncResult result) {
            return base.Channel.EndGetEquipmentChoices(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EltaVik.PTService.Equipment[] EndGetEquipmentChoices(System.IAsyncResult result) {
            GetEquipmentChoicesResponse retVal = ((ServiceSoap)(this)).EndGetEquipmentChoices(result);
            return retVal.GetEquipmentChoicesResult;
        }
        
        private System.IAsyncResult OnBeginGetEquipmentChoices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.Guid> id = ((System.Nullable<System.Guid>)(inValues[0]));
            string languageID = ((string)(inValues[1]));
            return this.BeginGetEquipmentChoices(id, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetEquipmentChoices(System.IAsyncResult result) {
            EltaVik.PTService.Equipment[] retVal = this.EndGetEquipmentChoices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEquipmentChoicesCompleted(object state) {
            if ((this.GetEquipmentChoicesCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetEquipmentChoicesCompleted(this, new GetEquipmentChoicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetEquipmentChoicesAsync(System.Nullable<System.Guid> id, string languageID) {
            this.GetEquipmentChoicesAsync(id, languageID, null);
        }
        
        /// <remarks/>
        public void GetEquipmentChoicesAsync(System.Nullable<System.Guid> id, string languageID, object userState) {
            if ((this.onBeginGetEquipmentChoicesDelegate == null)) {
                this.onBeginGetEquipmentChoicesDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetEquipmentChoices);
            }
            if ((this.onEndGetEquipmentChoicesDelegate == null)) {
                this.onEndGetEquipmentChoicesDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetEquipmentChoices);
            }
            if ((this.onGetEquipmentChoicesCompletedDelegate == null)) {
                this.onGetEquipmentChoicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEquipmentChoicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetEquipmentChoicesDelegate, new object[] {
                        id,
                        languageID}, this.onEndGetEquipmentChoicesDelegate, this.onGetEquipmentChoicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetEquipmentChoicesCurve(GetEquipmentChoicesCurveRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEquipmentChoicesCurve(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetEquipmentChoicesCurve(System.Nullable<System.Guid> id, string languageID, System.AsyncCallback callback, object asyncState) {
            GetEquipmentChoicesCurveRequest inValue = new GetEquipmentChoicesCurveRequest();
            inValue.id = id;
            inValue.languageID = languageID;
            return ((ServiceSoap)(this)).BeginGetEquipmentChoicesCurve(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEquipmentChoicesCurveResponse ServiceSoap.EndGetEquipmentChoicesCurve(System.IAsyncResult result) {
            return base.Channel.EndGetEquipmentChoicesCurve(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private EltaVik.PTService.Equipment[] EndGetEquipmentChoicesCurve(System.IAsyncResult result) {
            GetEquipmentChoicesCurveResponse retVal = ((ServiceSoap)(this)).EndGetEquipmentChoicesCurve(result);
            return retVal.GetEquipmentChoicesCurveResult;
        }
        
        private System.IAsyncResult OnBeginGetEquipmentChoicesCurve(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.Guid> id = ((System.Nullable<System.Guid>)(inValues[0]));
            string languageID = ((string)(inValues[1]));
            return this.BeginGetEquipmentChoicesCurve(id, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetEquipmentChoicesCurve(System.IAsyncResult result) {
            EltaVik.PTService.Equipment[] retVal = this.EndGetEquipmentChoicesCurve(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEquipmentChoicesCurveCompleted(object state) {
            if ((this.GetEquipmentChoicesCurveCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetEquipmentChoicesCurveCompleted(this, new GetEquipmentChoicesCurveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetEquipmentChoicesCurveAsync(System.Nullable<System.Guid> id, string languageID) {
            this.GetEquipmentChoicesCurveAsync(id, languageID, null);
        }
        
        /// <remarks/>
        public void GetEquipmentChoicesCurveAsync(System.Nullable<System.Guid> id, string languageID, object userState) {
            if ((this.onBeginGetEquipmentChoicesCurveDelegate == null)) {
                this.onBeginGetEquipmentChoicesCurveDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetEquipmentChoicesCurve);
            }
            if ((this.onEndGetEquipmentChoicesCurveDelegate == null)) {
                this.onEndGetEquipmentChoicesCurveDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetEquipmentChoicesCurve);
            }
            if ((this.onGetEquipmentChoicesCurveCompletedDelegate == null)) {
                this.onGetEquipmentChoicesCurveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEquipmentChoicesCurveCompleted);
            }
            base.InvokeAsync(this.onBeginGetEquipmentChoicesCurveDelegate, new object[] {
                        id,
                        languageID}, this.onEndGetEquipmentChoicesCurveDelegate, this.onGetEquipmentChoicesCurveCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginInsertUserHistory(EltaVik.PTService.ExerciseHistoryInfo info, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertUserHistory(info, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void ServiceSoap.EndInsertUserHistory(System.IAsyncResult result) {
            base.Channel.EndInsertUserHistory(result);
        }
        
        private System.IAsyncResult OnBeginInsertUserHistory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            EltaVik.PTService.ExerciseHistoryInfo info = ((EltaVik.PTService.ExerciseHistoryInfo)(inValues[0]));
            return ((ServiceSoap)(this)).BeginInsertUserHistory(info, callback, asyncState);
        }
        
        private object[] OnEndInsertUserHistory(System.IAsyncResult result) {
            ((ServiceSoap)(this)).EndInsertUserHistory(result);
            return null;
        }
        
        private void OnInsertUserHistoryCompleted(object state) {
            if ((this.InsertUserHistoryCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertUserHistoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void InsertUserHistoryAsync(EltaVik.PTService.ExerciseHistoryInfo info) {
            this.InsertUserHistoryAsync(info, null);
        }
        
        /// <remarks/>
        public void InsertUserHistoryAsync(EltaVik.PTService.ExerciseHistoryInfo info, object userState) {
            if ((this.onBeginInsertUserHistoryDelegate == null)) {
                this.onBeginInsertUserHistoryDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginInsertUserHistory);
            }
            if ((this.onEndInsertUserHistoryDelegate == null)) {
                this.onEndInsertUserHistoryDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndInsertUserHistory);
            }
            if ((this.onInsertUserHistoryCompletedDelegate == null)) {
                this.onInsertUserHistoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertUserHistoryCompleted);
            }
            base.InvokeAsync(this.onBeginInsertUserHistoryDelegate, new object[] {
                        info}, this.onEndInsertUserHistoryDelegate, this.onInsertUserHistoryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginInsertUserHistoryArray(EltaVik.PTService.ExerciseHistoryInfo[] infos, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertUserHistoryArray(infos, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int[] ServiceSoap.EndInsertUserHistoryArray(System.IAsyncResult result) {
            return base.Channel.EndInsertUserHistoryArray(result);
        }
        
        private System.IAsyncResult OnBeginInsertUserHistoryArray(object[] inValues, System.AsyncCallback callback, object asyncState) {
            EltaVik.PTService.ExerciseHistoryInfo[] infos = ((EltaVik.PTService.ExerciseHistoryInfo[])(inValues[0]));
            return ((ServiceSoap)(this)).BeginInsertUserHistoryArray(infos, callback, asyncState);
        }
        
        private object[] OnEndInsertUserHistoryArray(System.IAsyncResult result) {
            int[] retVal = ((ServiceSoap)(this)).EndInsertUserHistoryArray(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertUserHistoryArrayCompleted(object state) {
            if ((this.InsertUserHistoryArrayCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertUserHistoryArrayCompleted(this, new InsertUserHistoryArrayCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void InsertUserHistoryArrayAsync(EltaVik.PTService.ExerciseHistoryInfo[] infos) {
            this.InsertUserHistoryArrayAsync(infos, null);
        }
        
        /// <remarks/>
        public void InsertUserHistoryArrayAsync(EltaVik.PTService.ExerciseHistoryInfo[] infos, object userState) {
            if ((this.onBeginInsertUserHistoryArrayDelegate == null)) {
                this.onBeginInsertUserHistoryArrayDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginInsertUserHistoryArray);
            }
            if ((this.onEndInsertUserHistoryArrayDelegate == null)) {
                this.onEndInsertUserHistoryArrayDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndInsertUserHistoryArray);
            }
            if ((this.onInsertUserHistoryArrayCompletedDelegate == null)) {
                this.onInsertUserHistoryArrayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertUserHistoryArrayCompleted);
            }
            base.InvokeAsync(this.onBeginInsertUserHistoryArrayDelegate, new object[] {
                        infos}, this.onEndInsertUserHistoryArrayDelegate, this.onInsertUserHistoryArrayCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetUserHistory2(System.Guid id, long sinceTime, string languageID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserHistory2(id, sinceTime, languageID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EltaVik.PTService.CategoryHistory[] ServiceSoap.EndGetUserHistory2(System.IAsyncResult result) {
            return base.Channel.EndGetUserHistory2(result);
        }
        
        private System.IAsyncResult OnBeginGetUserHistory2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid id = ((System.Guid)(inValues[0]));
            long sinceTime = ((long)(inValues[1]));
            string languageID = ((string)(inValues[2]));
            return ((ServiceSoap)(this)).BeginGetUserHistory2(id, sinceTime, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetUserHistory2(System.IAsyncResult result) {
            EltaVik.PTService.CategoryHistory[] retVal = ((ServiceSoap)(this)).EndGetUserHistory2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserHistory2Completed(object state) {
            if ((this.GetUserHistory2Completed != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserHistory2Completed(this, new GetUserHistory2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserHistory2Async(System.Guid id, long sinceTime, string languageID) {
            this.GetUserHistory2Async(id, sinceTime, languageID, null);
        }
        
        /// <remarks/>
        public void GetUserHistory2Async(System.Guid id, long sinceTime, string languageID, object userState) {
            if ((this.onBeginGetUserHistory2Delegate == null)) {
                this.onBeginGetUserHistory2Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetUserHistory2);
            }
            if ((this.onEndGetUserHistory2Delegate == null)) {
                this.onEndGetUserHistory2Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetUserHistory2);
            }
            if ((this.onGetUserHistory2CompletedDelegate == null)) {
                this.onGetUserHistory2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserHistory2Completed);
            }
            base.InvokeAsync(this.onBeginGetUserHistory2Delegate, new object[] {
                        id,
                        sinceTime,
                        languageID}, this.onEndGetUserHistory2Delegate, this.onGetUserHistory2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetUserHistory(System.Guid id, long sinceTime, string languageID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserHistory(id, sinceTime, languageID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EltaVik.PTService.CategoryHistory[] ServiceSoap.EndGetUserHistory(System.IAsyncResult result) {
            return base.Channel.EndGetUserHistory(result);
        }
        
        private System.IAsyncResult OnBeginGetUserHistory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid id = ((System.Guid)(inValues[0]));
            long sinceTime = ((long)(inValues[1]));
            string languageID = ((string)(inValues[2]));
            return ((ServiceSoap)(this)).BeginGetUserHistory(id, sinceTime, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetUserHistory(System.IAsyncResult result) {
            EltaVik.PTService.CategoryHistory[] retVal = ((ServiceSoap)(this)).EndGetUserHistory(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserHistoryCompleted(object state) {
            if ((this.GetUserHistoryCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserHistoryCompleted(this, new GetUserHistoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetUserHistoryAsync(System.Guid id, long sinceTime, string languageID) {
            this.GetUserHistoryAsync(id, sinceTime, languageID, null);
        }
        
        /// <remarks/>
        public void GetUserHistoryAsync(System.Guid id, long sinceTime, string languageID, object userState) {
            if ((this.onBeginGetUserHistoryDelegate == null)) {
                this.onBeginGetUserHistoryDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetUserHistory);
            }
            if ((this.onEndGetUserHistoryDelegate == null)) {
                this.onEndGetUserHistoryDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetUserHistory);
            }
            if ((this.onGetUserHistoryCompletedDelegate == null)) {
                this.onGetUserHistoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserHistoryCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserHistoryDelegate, new object[] {
                        id,
                        sinceTime,
                        languageID}, this.onEndGetUserHistoryDelegate, this.onGetUserHistoryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetExerciseHistory(System.Guid id, System.Guid exerciseID, string languageID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExerciseHistory(id, exerciseID, languageID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EltaVik.PTService.CategoryHistory[] ServiceSoap.EndGetExerciseHistory(System.IAsyncResult result) {
            return base.Channel.EndGetExerciseHistory(result);
        }
        
        private System.IAsyncResult OnBeginGetExerciseHistory(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid id = ((System.Guid)(inValues[0]));
            System.Guid exerciseID = ((System.Guid)(inValues[1]));
            string languageID = ((string)(inValues[2]));
            return ((ServiceSoap)(this)).BeginGetExerciseHistory(id, exerciseID, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetExerciseHistory(System.IAsyncResult result) {
            EltaVik.PTService.CategoryHistory[] retVal = ((ServiceSoap)(this)).EndGetExerciseHistory(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetExerciseHistoryCompleted(object state) {
            if ((this.GetExerciseHistoryCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetExerciseHistoryCompleted(this, new GetExerciseHistoryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetExerciseHistoryAsync(System.Guid id, System.Guid exerciseID, string languageID) {
            this.GetExerciseHistoryAsync(id, exerciseID, languageID, null);
        }
        
        /// <remarks/>
        public void GetExerciseHistoryAsync(System.Guid id, System.Guid exerciseID, string languageID, object userState) {
            if ((this.onBeginGetExerciseHistoryDelegate == null)) {
                this.onBeginGetExerciseHistoryDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetExerciseHistory);
            }
            if ((this.onEndGetExerciseHistoryDelegate == null)) {
                this.onEndGetExerciseHistoryDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetExerciseHistory);
            }
            if ((this.onGetExerciseHistoryCompletedDelegate == null)) {
                this.onGetExerciseHistoryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExerciseHistoryCompleted);
            }
            base.InvokeAsync(this.onBeginGetExerciseHistoryDelegate, new object[] {
                        id,
                        exerciseID,
                        languageID}, this.onEndGetExerciseHistoryDelegate, this.onGetExerciseHistoryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginGetExerciseHistory2(System.Guid id, System.Guid exerciseID, string languageID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetExerciseHistory2(id, exerciseID, languageID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EltaVik.PTService.CategoryHistory[] ServiceSoap.EndGetExerciseHistory2(System.IAsyncResult result) {
            return base.Channel.EndGetExerciseHistory2(result);
        }
        
        private System.IAsyncResult OnBeginGetExerciseHistory2(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid id = ((System.Guid)(inValues[0]));
            System.Guid exerciseID = ((System.Guid)(inValues[1]));
            string languageID = ((string)(inValues[2]));
            return ((ServiceSoap)(this)).BeginGetExerciseHistory2(id, exerciseID, languageID, callback, asyncState);
        }
        
        private object[] OnEndGetExerciseHistory2(System.IAsyncResult result) {
            EltaVik.PTService.CategoryHistory[] retVal = ((ServiceSoap)(this)).EndGetExerciseHistory2(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetExerciseHistory2Completed(object state) {
            if ((this.GetExerciseHistory2Completed != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.GetExerciseHistory2Completed(this, new GetExerciseHistory2CompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void GetExerciseHistory2Async(System.Guid id, System.Guid exerciseID, string languageID) {
            this.GetExerciseHistory2Async(id, exerciseID, languageID, null);
        }
        
        /// <remarks/>
        public void GetExerciseHistory2Async(System.Guid id, System.Guid exerciseID, string languageID, object userState) {
            if ((this.onBeginGetExerciseHistory2Delegate == null)) {
                this.onBeginGetExerciseHistory2Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginGetExerciseHistory2);
            }
            if ((this.onEndGetExerciseHistory2Delegate == null)) {
                this.onEndGetExerciseHistory2Delegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndGetExerciseHistory2);
            }
            if ((this.onGetExerciseHistory2CompletedDelegate == null)) {
                this.onGetExerciseHistory2CompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetExerciseHistory2Completed);
            }
            base.InvokeAsync(this.onBeginGetExerciseHistory2Delegate, new object[] {
                        id,
                        exerciseID,
                        languageID}, this.onEndGetExerciseHistory2Delegate, this.onGetExerciseHistory2CompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginSendReminderEmails(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendReminderEmails(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ServiceSoap.EndSendReminderEmails(System.IAsyncResult result) {
            return base.Channel.EndSendReminderEmails(result);
        }
        
        private System.IAsyncResult OnBeginSendReminderEmails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ServiceSoap)(this)).BeginSendReminderEmails(callback, asyncState);
        }
        
        private object[] OnEndSendReminderEmails(System.IAsyncResult result) {
            bool retVal = ((ServiceSoap)(this)).EndSendReminderEmails(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendReminderEmailsCompleted(object state) {
            if ((this.SendReminderEmailsCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.SendReminderEmailsCompleted(this, new SendReminderEmailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SendReminderEmailsAsync() {
            this.SendReminderEmailsAsync(null);
        }
        
        /// <remarks/>
        public void SendReminderEmailsAsync(object userState) {
            if ((this.onBeginSendReminderEmailsDelegate == null)) {
                this.onBeginSendReminderEmailsDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginSendReminderEmails);
            }
            if ((this.onEndSendReminderEmailsDelegate == null)) {
                this.onEndSendReminderEmailsDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndSendReminderEmails);
            }
            if ((this.onSendReminderEmailsCompletedDelegate == null)) {
                this.onSendReminderEmailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendReminderEmailsCompleted);
            }
            base.InvokeAsync(this.onBeginSendReminderEmailsDelegate, null, this.onEndSendReminderEmailsDelegate, this.onSendReminderEmailsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BeginIsUpdateAvailable(string platform, string deviceType, string osVersion, string curVersion, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsUpdateAvailable(platform, deviceType, osVersion, curVersion, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string ServiceSoap.EndIsUpdateAvailable(System.IAsyncResult result) {
            return base.Channel.EndIsUpdateAvailable(result);
        }
        
        private System.IAsyncResult OnBeginIsUpdateAvailable(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string platform = ((string)(inValues[0]));
            string deviceType = ((string)(inValues[1]));
            string osVersion = ((string)(inValues[2]));
            string curVersion = ((string)(inValues[3]));
            return ((ServiceSoap)(this)).BeginIsUpdateAvailable(platform, deviceType, osVersion, curVersion, callback, asyncState);
        }
        
        private object[] OnEndIsUpdateAvailable(System.IAsyncResult result) {
            string retVal = ((ServiceSoap)(this)).EndIsUpdateAvailable(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsUpdateAvailableCompleted(object state) {
            if ((this.IsUpdateAvailableCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.IsUpdateAvailableCompleted(this, new IsUpdateAvailableCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void IsUpdateAvailableAsync(string platform, string deviceType, string osVersion, string curVersion) {
            this.IsUpdateAvailableAsync(platform, deviceType, osVersion, curVersion, null);
        }
        
        /// <remarks/>
        public void IsUpdateAvailableAsync(string platform, string deviceType, string osVersion, string curVersion, object userState) {
            if ((this.onBeginIsUpdateAvailableDelegate == null)) {
                this.onBeginIsUpdateAvailableDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginIsUpdateAvailable);
            }
            if ((this.onEndIsUpdateAvailableDelegate == null)) {
                this.onEndIsUpdateAvailableDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndIsUpdateAvailable);
            }
            if ((this.onIsUpdateAvailableCompletedDelegate == null)) {
                this.onIsUpdateAvailableCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsUpdateAvailableCompleted);
            }
            base.InvokeAsync(this.onBeginIsUpdateAvailableDelegate, new object[] {
                        platform,
                        deviceType,
                        osVersion,
                        curVersion}, this.onEndIsUpdateAvailableDelegate, this.onIsUpdateAvailableCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BegingetUserRecommendation(System.Guid userid, string languageID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetUserRecommendation(userid, languageID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string ServiceSoap.EndgetUserRecommendation(System.IAsyncResult result) {
            return base.Channel.EndgetUserRecommendation(result);
        }
        
        private System.IAsyncResult OnBegingetUserRecommendation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Guid userid = ((System.Guid)(inValues[0]));
            string languageID = ((string)(inValues[1]));
            return ((ServiceSoap)(this)).BegingetUserRecommendation(userid, languageID, callback, asyncState);
        }
        
        private object[] OnEndgetUserRecommendation(System.IAsyncResult result) {
            string retVal = ((ServiceSoap)(this)).EndgetUserRecommendation(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetUserRecommendationCompleted(object state) {
            if ((this.getUserRecommendationCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.getUserRecommendationCompleted(this, new getUserRecommendationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getUserRecommendationAsync(System.Guid userid, string languageID) {
            this.getUserRecommendationAsync(userid, languageID, null);
        }
        
        /// <remarks/>
        public void getUserRecommendationAsync(System.Guid userid, string languageID, object userState) {
            if ((this.onBegingetUserRecommendationDelegate == null)) {
                this.onBegingetUserRecommendationDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBegingetUserRecommendation);
            }
            if ((this.onEndgetUserRecommendationDelegate == null)) {
                this.onEndgetUserRecommendationDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndgetUserRecommendation);
            }
            if ((this.ongetUserRecommendationCompletedDelegate == null)) {
                this.ongetUserRecommendationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetUserRecommendationCompleted);
            }
            base.InvokeAsync(this.onBegingetUserRecommendationDelegate, new object[] {
                        userid,
                        languageID}, this.onEndgetUserRecommendationDelegate, this.ongetUserRecommendationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceSoap.BegingetJSON(string method, string parameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetJSON(method, parameters, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string ServiceSoap.EndgetJSON(System.IAsyncResult result) {
            return base.Channel.EndgetJSON(result);
        }
        
        private System.IAsyncResult OnBegingetJSON(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string method = ((string)(inValues[0]));
            string parameters = ((string)(inValues[1]));
            return ((ServiceSoap)(this)).BegingetJSON(method, parameters, callback, asyncState);
        }
        
        private object[] OnEndgetJSON(System.IAsyncResult result) {
            string retVal = ((ServiceSoap)(this)).EndgetJSON(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetJSONCompleted(object state) {
            if ((this.getJSONCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.getJSONCompleted(this, new getJSONCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getJSONAsync(string method, string parameters) {
            this.getJSONAsync(method, parameters, null);
        }
        
        /// <remarks/>
        public void getJSONAsync(string method, string parameters, object userState) {
            if ((this.onBegingetJSONDelegate == null)) {
                this.onBegingetJSONDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBegingetJSON);
            }
            if ((this.onEndgetJSONDelegate == null)) {
                this.onEndgetJSONDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndgetJSON);
            }
            if ((this.ongetJSONCompletedDelegate == null)) {
                this.ongetJSONCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetJSONCompleted);
            }
            base.InvokeAsync(this.onBegingetJSONDelegate, new object[] {
                        method,
                        parameters}, this.onEndgetJSONDelegate, this.ongetJSONCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <remarks/>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceSoap>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <remarks/>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ServiceSoap>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override ServiceSoap CreateChannel() {
            return new ServiceSoapClientChannel(this);
        }
        
        private class ServiceSoapClientChannel : System.ServiceModel.ClientBase<ServiceSoap>.ChannelBase<ServiceSoap>, ServiceSoap {
            
            public ServiceSoapClientChannel(System.ServiceModel.ClientBase<ServiceSoap> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetAlternateExercises2(GetAlternateExercises2Request request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetAlternateExercises2", _args, callback, asyncState);
                return _result;
            }
            
            public GetAlternateExercises2Response EndGetAlternateExercises2(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetAlternateExercises2Response _result = ((GetAlternateExercises2Response)(base.EndInvoke("GetAlternateExercises2", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAlternateExercises(System.Guid userid, System.Guid exerciseid, bool allowEquipment, byte count, string languageID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = userid;
                _args[1] = exerciseid;
                _args[2] = allowEquipment;
                _args[3] = count;
                _args[4] = languageID;
                System.IAsyncResult _result = base.BeginInvoke("GetAlternateExercises", _args, callback, asyncState);
                return _result;
            }
            
            public EltaVik.PTService.Exercise[] EndGetAlternateExercises(System.IAsyncResult result) {
                object[] _args = new object[0];
                EltaVik.PTService.Exercise[] _result = ((EltaVik.PTService.Exercise[])(base.EndInvoke("GetAlternateExercises", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetWorkoutRoutine(GetWorkoutRoutineRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetWorkoutRoutine", _args, callback, asyncState);
                return _result;
            }
            
            public GetWorkoutRoutineResponse EndGetWorkoutRoutine(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetWorkoutRoutineResponse _result = ((GetWorkoutRoutineResponse)(base.EndInvoke("GetWorkoutRoutine", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetWorkoutRoutine2(GetWorkoutRoutine2Request request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetWorkoutRoutine2", _args, callback, asyncState);
                return _result;
            }
            
            public GetWorkoutRoutine2Response EndGetWorkoutRoutine2(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetWorkoutRoutine2Response _result = ((GetWorkoutRoutine2Response)(base.EndInvoke("GetWorkoutRoutine2", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetWorkoutRoutine3(GetWorkoutRoutine3Request request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetWorkoutRoutine3", _args, callback, asyncState);
                return _result;
            }
            
            public GetWorkoutRoutine3Response EndGetWorkoutRoutine3(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetWorkoutRoutine3Response _result = ((GetWorkoutRoutine3Response)(base.EndInvoke("GetWorkoutRoutine3", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetInfoForUserID(System.Guid uid, string languageID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = uid;
                _args[1] = languageID;
                System.IAsyncResult _result = base.BeginInvoke("GetInfoForUserID", _args, callback, asyncState);
                return _result;
            }
            
            public EltaVik.PTService.UserInfo EndGetInfoForUserID(System.IAsyncResult result) {
                object[] _args = new object[0];
                EltaVik.PTService.UserInfo _result = ((EltaVik.PTService.UserInfo)(base.EndInvoke("GetInfoForUserID", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUserInfo(string email, string password, string languageID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = email;
                _args[1] = password;
                _args[2] = languageID;
                System.IAsyncResult _result = base.BeginInvoke("GetUserInfo", _args, callback, asyncState);
                return _result;
            }
            
            public EltaVik.PTService.UserInfo EndGetUserInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                EltaVik.PTService.UserInfo _result = ((EltaVik.PTService.UserInfo)(base.EndInvoke("GetUserInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateUserEmail(System.Guid id, string email, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = id;
                _args[1] = email;
                System.IAsyncResult _result = base.BeginInvoke("UpdateUserEmail", _args, callback, asyncState);
                return _result;
            }
            
            public void EndUpdateUserEmail(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("UpdateUserEmail", _args, result);
            }
            
            public System.IAsyncResult BeginAddUser(AddUserRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("AddUser", _args, callback, asyncState);
                return _result;
            }
            
            public AddUserResponse EndAddUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                AddUserResponse _result = ((AddUserResponse)(base.EndInvoke("AddUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChangeUserPassword(string email, string oldPassword, string newPassword, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = email;
                _args[1] = oldPassword;
                _args[2] = newPassword;
                System.IAsyncResult _result = base.BeginInvoke("ChangeUserPassword", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndChangeUserPassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ChangeUserPassword", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetExperienceChoices(GetExperienceChoicesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetExperienceChoices", _args, callback, asyncState);
                return _result;
            }
            
            public GetExperienceChoicesResponse EndGetExperienceChoices(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetExperienceChoicesResponse _result = ((GetExperienceChoicesResponse)(base.EndInvoke("GetExperienceChoices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetEquipmentChoices(GetEquipmentChoicesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetEquipmentChoices", _args, callback, asyncState);
                return _result;
            }
            
            public GetEquipmentChoicesResponse EndGetEquipmentChoices(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetEquipmentChoicesResponse _result = ((GetEquipmentChoicesResponse)(base.EndInvoke("GetEquipmentChoices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetEquipmentChoicesCurve(GetEquipmentChoicesCurveRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                System.IAsyncResult _result = base.BeginInvoke("GetEquipmentChoicesCurve", _args, callback, asyncState);
                return _result;
            }
            
            public GetEquipmentChoicesCurveResponse EndGetEquipmentChoicesCurve(System.IAsyncResult result) {
                object[] _args = new object[0];
                GetEquipmentChoicesCurveResponse _result = ((GetEquipmentChoicesCurveResponse)(base.EndInvoke("GetEquipmentChoicesCurve", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertUserHistory(EltaVik.PTService.ExerciseHistoryInfo info, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = info;
                System.IAsyncResult _result = base.BeginInvoke("InsertUserHistory", _args, callback, asyncState);
                return _result;
            }
            
            public void EndInsertUserHistory(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("InsertUserHistory", _args, result);
            }
            
            public System.IAsyncResult BeginInsertUserHistoryArray(EltaVik.PTService.ExerciseHistoryInfo[] infos, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = infos;
                System.IAsyncResult _result = base.BeginInvoke("InsertUserHistoryArray", _args, callback, asyncState);
                return _result;
            }
            
            public int[] EndInsertUserHistoryArray(System.IAsyncResult result) {
                object[] _args = new object[0];
                int[] _result = ((int[])(base.EndInvoke("InsertUserHistoryArray", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUserHistory2(System.Guid id, long sinceTime, string languageID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = sinceTime;
                _args[2] = languageID;
                System.IAsyncResult _result = base.BeginInvoke("GetUserHistory2", _args, callback, asyncState);
                return _result;
            }
            
            public EltaVik.PTService.CategoryHistory[] EndGetUserHistory2(System.IAsyncResult result) {
                object[] _args = new object[0];
                EltaVik.PTService.CategoryHistory[] _result = ((EltaVik.PTService.CategoryHistory[])(base.EndInvoke("GetUserHistory2", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUserHistory(System.Guid id, long sinceTime, string languageID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = sinceTime;
                _args[2] = languageID;
                System.IAsyncResult _result = base.BeginInvoke("GetUserHistory", _args, callback, asyncState);
                return _result;
            }
            
            public EltaVik.PTService.CategoryHistory[] EndGetUserHistory(System.IAsyncResult result) {
                object[] _args = new object[0];
                EltaVik.PTService.CategoryHistory[] _result = ((EltaVik.PTService.CategoryHistory[])(base.EndInvoke("GetUserHistory", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetExerciseHistory(System.Guid id, System.Guid exerciseID, string languageID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = exerciseID;
                _args[2] = languageID;
                System.IAsyncResult _result = base.BeginInvoke("GetExerciseHistory", _args, callback, asyncState);
                return _result;
            }
            
            public EltaVik.PTService.CategoryHistory[] EndGetExerciseHistory(System.IAsyncResult result) {
                object[] _args = new object[0];
                EltaVik.PTService.CategoryHistory[] _result = ((EltaVik.PTService.CategoryHistory[])(base.EndInvoke("GetExerciseHistory", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetExerciseHistory2(System.Guid id, System.Guid exerciseID, string languageID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = id;
                _args[1] = exerciseID;
                _args[2] = languageID;
                System.IAsyncResult _result = base.BeginInvoke("GetExerciseHistory2", _args, callback, asyncState);
                return _result;
            }
            
            public EltaVik.PTService.CategoryHistory[] EndGetExerciseHistory2(System.IAsyncResult result) {
                object[] _args = new object[0];
                EltaVik.PTService.CategoryHistory[] _result = ((EltaVik.PTService.CategoryHistory[])(base.EndInvoke("GetExerciseHistory2", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSendReminderEmails(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("SendReminderEmails", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndSendReminderEmails(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SendReminderEmails", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsUpdateAvailable(string platform, string deviceType, string osVersion, string curVersion, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = platform;
                _args[1] = deviceType;
                _args[2] = osVersion;
                _args[3] = curVersion;
                System.IAsyncResult _result = base.BeginInvoke("IsUpdateAvailable", _args, callback, asyncState);
                return _result;
            }
            
            public string EndIsUpdateAvailable(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("IsUpdateAvailable", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BegingetUserRecommendation(System.Guid userid, string languageID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = userid;
                _args[1] = languageID;
                System.IAsyncResult _result = base.BeginInvoke("getUserRecommendation", _args, callback, asyncState);
                return _result;
            }
            
            public string EndgetUserRecommendation(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("getUserRecommendation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BegingetJSON(string method, string parameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = method;
                _args[1] = parameters;
                System.IAsyncResult _result = base.BeginInvoke("getJSON", _args, callback, asyncState);
                return _result;
            }
            
            public string EndgetJSON(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("getJSON", _args, result)));
                return _result;
            }
        }
    }
}
