/*
 * Client proxy that calls a remote SOAP service for logins, user accounts, client records,
 * consumption records, pictures and finger templates. Each operation appears three times: a
 * blocking method that calls Invoke, a Begin method that calls BeginInvoke with the same argument
 * array, and an End method that takes Begin's IAsyncResult and unpacks the reply the way the
 * blocking method does. Every reply is an object array with the ErrorCode first and any out values
 * after it in declared order. Every operation carries a LoginInfo for the acting user. The four
 * data classes are public-field types that XmlSerializer maps to message elements.
 */
#pragma warning disable 1591

namespace BELVEVEX.MRYServer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these methods, the "code" designer category
    /// stops the designer from opening this class as a visual component, and the binding attribute
    /// names the SOAP binding that every method below refers to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BeautySoap", Namespace="http://tempuri.org/")]
    public class Beauty : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint comes from the appSettings key "BeautyBELVEVEX.MRYServer.Beauty" when
        /// present, so each deployment can point at its own server without rebuilding; only a
        /// missing key falls back to the localhost address.
        /// </summary>
        public Beauty() {
            // The address is fixed when the proxy is built; to target another server afterwards,
            // set the Url property on the instance before the next call.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["BeautyBELVEVEX.MRYServer.Beauty"];
            if ((urlSetting != null)) {
                this.Url = urlSetting + "";
            }
            else {
                this.Url = "http://localhost/BeautyParlor/Beauty.asmx";
            }
        }
        
        /// <summary>
        /// The action string becomes the SOAPAction header, Literal means plain XmlSerializer
        /// output, and Wrapped puts the parameters as child elements of one element named after the
        /// operation; every other operation in this class uses the same settings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode GetFile(LoginInfo actorInfo, int ClientID, int nIndex, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] image, out string picName, out string picDes) {
            // Serialization pairs the array entries with the method's in-parameters by position,
            // so the array has to keep the signature's order: acting user, then ClientID, then
            // nIndex.
            object[] results = this.Invoke("GetFile", new object[] {
                        actorInfo,
                        ClientID,
                        nIndex});
            // Slot 0 holds the ErrorCode and slots 1 to 3 follow the out parameters in declared
            // order; the image arrives as base64 text and is decoded into bytes before this cast.
            image = ((byte[])(results[1]));
            picName = ((string)(results[2]));
            picDes = ((string)(results[3]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking; the callback runs when the reply arrives, and
        /// asyncState comes back unchanged through IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginGetFile(LoginInfo actorInfo, int ClientID, int nIndex, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFile", new object[] {
                        actorInfo,
                        ClientID,
                        nIndex}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be given the IAsyncResult that BeginGetFile returned; it blocks until the reply is
        /// in, throws if the call failed, and then fills the three out values exactly as GetFile
        /// does.
        /// </summary>
        public ErrorCode EndGetFile(System.IAsyncResult asyncResult, out byte[] image, out string picName, out string picDes) {
            object[] results = this.EndInvoke(asyncResult);
            image = ((byte[])(results[1]));
            picName = ((string)(results[2]));
            picDes = ((string)(results[3]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends the acting user, the client id and the picture index; the reply holds only the
        /// ErrorCode, so the outcome can be read only from its Code and Msg.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePictureInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode DeletePictureInfo(LoginInfo actorInfo, int ClientID, int picIndex) {
            // The argument order mirrors the signature; ClientID and picIndex are both int, so
            // swapping them would still compile and serialize but send each value under the
            // other's name.
            object[] results = this.Invoke("DeletePictureInfo", new object[] {
                        actorInfo,
                        ClientID,
                        picIndex});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of DeletePictureInfo; pair it with EndDeletePictureInfo on the
        /// IAsyncResult it returns.
        /// </summary>
        public System.IAsyncResult BeginDeletePictureInfo(LoginInfo actorInfo, int ClientID, int picIndex, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeletePictureInfo", new object[] {
                        actorInfo,
                        ClientID,
                        picIndex}, callback, asyncState);
        }
        
        public ErrorCode EndDeletePictureInfo(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the reply if it has not arrived yet, so calling this from the
            // callback does not block.
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends four values and gets back only an ErrorCode; desc travels as plain element text
        /// and is not encoded further by this proxy.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadDescription", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UploadDescription(LoginInfo actorInfo, int ClientID, int nIndex, string desc) {
            object[] results = this.Invoke("UploadDescription", new object[] {
                        actorInfo,
                        ClientID,
                        nIndex,
                        desc});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Same four arguments in the same order as the blocking call, followed by the callback and
        /// a caller-chosen state object.
        /// </summary>
        public System.IAsyncResult BeginUploadDescription(LoginInfo actorInfo, int ClientID, int nIndex, string desc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadDescription", new object[] {
                        actorInfo,
                        ClientID,
                        nIndex,
                        desc}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ErrorCode from slot 0, the only value in this reply.
        /// </summary>
        public ErrorCode EndUploadDescription(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// The whole file is held in memory and sent base64-encoded inside the request body, which
        /// makes it about a third larger: a 3,000-byte picture goes out as 4,000 characters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadFile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode UploadFile(LoginInfo actorInfo, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fs, int ClientID, int nIndex, string picFileName, string picDes) {
            // Here the byte array comes second, ahead of ClientID, matching this signature;
            // reordering the array without the signature would pair values with the wrong
            // parameters.
            object[] results = this.Invoke("UploadFile", new object[] {
                        actorInfo,
                        fs,
                        ClientID,
                        nIndex,
                        picFileName,
                        picDes});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// The base64 attribute sits only on the synchronous method, but BeginInvoke looks the
        /// operation up by its name string, so that method's signature and attributes also govern
        /// how fs is encoded here.
        /// </summary>
        public System.IAsyncResult BeginUploadFile(LoginInfo actorInfo, byte[] fs, int ClientID, int nIndex, string picFileName, string picDes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UploadFile", new object[] {
                        actorInfo,
                        fs,
                        ClientID,
                        nIndex,
                        picFileName,
                        picDes}, callback, asyncState);
        }
        
        /// <summary>
        /// No file data comes back; the reply carries only the ErrorCode.
        /// </summary>
        public ErrorCode EndUploadFile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// The template bytes are base64-encoded into the request in the same way as the file in
        /// UploadFile.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveFinger", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SaveFinger(LoginInfo actorInfo, int ClientID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] template) {
            // Argument order is acting user, ClientID, then the template bytes, as in the
            // signature.
            object[] results = this.Invoke("SaveFinger", new object[] {
                        actorInfo,
                        ClientID,
                        template});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of SaveFinger; the byte array is serialized when the request is sent.
        /// </summary>
        public System.IAsyncResult BeginSaveFinger(LoginInfo actorInfo, int ClientID, byte[] template, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveFinger", new object[] {
                        actorInfo,
                        ClientID,
                        template}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks only the ErrorCode; there is no out value for this operation.
        /// </summary>
        public ErrorCode EndSaveFinger(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Only the acting user is sent; the reply's second slot is base64 text decoded into
        /// fileFinger.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFinger", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode GetFinger(LoginInfo actorInfo, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] fileFinger) {
            // The request has a single argument, so the array holds just the acting user.
            object[] results = this.Invoke("GetFinger", new object[] {
                        actorInfo});
            // Slot 1 follows the ErrorCode in slot 0; the out array is only as long as the decoded
            // reply element.
            fileFinger = ((byte[])(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Begin half of GetFinger; the byte array is read later through EndGetFinger.
        /// </summary>
        public System.IAsyncResult BeginGetFinger(LoginInfo actorInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFinger", new object[] {
                        actorInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginGetFinger; the bytes are unpacked from slot 1 as in
        /// GetFinger.
        /// </summary>
        public ErrorCode EndGetFinger(System.IAsyncResult asyncResult, out byte[] fileFinger) {
            object[] results = this.EndInvoke(asyncResult);
            fileFinger = ((byte[])(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// The info argument is serialized field by field as a LoginInfo element; the actorInfo
        /// handed back is a new object built from the reply, not the one passed in, and it is the
        /// value the other operations take as their acting user.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Login", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode Login(LoginInfo info, out LoginInfo actorInfo) {
            object[] results = this.Invoke("Login", new object[] {
                        info});
            // The cast needs slot 1 to be a LoginInfo or null; the XML element has to match that
            // type for deserialization to succeed.
            actorInfo = ((LoginInfo)(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts a login without blocking; the returned LoginInfo is available only through
        /// EndLogin.
        /// </summary>
        public System.IAsyncResult BeginLogin(LoginInfo info, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[] {
                        info}, callback, asyncState);
        }
        
        /// <summary>
        /// Fills actorInfo from slot 1 and returns the ErrorCode from slot 0, as Login does.
        /// </summary>
        public ErrorCode EndLogin(System.IAsyncResult asyncResult, out LoginInfo actorInfo) {
            object[] results = this.EndInvoke(asyncResult);
            actorInfo = ((LoginInfo)(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends the acting user's LoginInfo, with every public field it holds, and gets back only
        /// an ErrorCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Logout", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode Logout(LoginInfo actorInfo) {
            object[] results = this.Invoke("Logout", new object[] {
                        actorInfo});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous Logout; the single argument is wrapped in a one-element array.
        /// </summary>
        public System.IAsyncResult BeginLogout(LoginInfo actorInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logout", new object[] {
                        actorInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// The ErrorCode is the whole result of a logout.
        /// </summary>
        public ErrorCode EndLogout(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Arguments go as info, actor, then oldPwd; info and actor are both LoginInfo, so swapping
        /// them compiles and serializes without complaint and the order must be kept by hand.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifyPwd", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ModifyPwd(LoginInfo info, LoginInfo actor, string oldPwd) {
            // The old password goes as its own string element beside the two LoginInfo elements.
            object[] results = this.Invoke("ModifyPwd", new object[] {
                        info,
                        actor,
                        oldPwd});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Same three-argument order as ModifyPwd, then the callback and state.
        /// </summary>
        public System.IAsyncResult BeginModifyPwd(LoginInfo info, LoginInfo actor, string oldPwd, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyPwd", new object[] {
                        info,
                        actor,
                        oldPwd}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ErrorCode only; no updated LoginInfo comes back.
        /// </summary>
        public ErrorCode EndModifyPwd(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// pageIndex chooses which page the reply holds; the rows arrive in slot 1 and the page
        /// count in slot 2, after the ErrorCode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/QueryUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode QueryUser(LoginInfo info, LoginInfo actor, int pageIndex, out LoginInfo[] datas, out int totalPage) {
            object[] results = this.Invoke("QueryUser", new object[] {
                        info,
                        actor,
                        pageIndex});
            // The array cast needs a LoginInfo array or null; an empty page may deserialize as
            // null or as a zero-length array, so check for both.
            datas = ((LoginInfo[])(results[1]));
            // Unboxing to int requires slot 2 to hold a boxed int, which the serializer produces
            // from the integer reply element.
            totalPage = ((int)(results[2]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts a paged user query; rows and page count are read through EndQueryUser.
        /// </summary>
        public System.IAsyncResult BeginQueryUser(LoginInfo info, LoginInfo actor, int pageIndex, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryUser", new object[] {
                        info,
                        actor,
                        pageIndex}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks rows from slot 1 and the page count from slot 2, the same layout as QueryUser.
        /// </summary>
        public ErrorCode EndQueryUser(System.IAsyncResult asyncResult, out LoginInfo[] datas, out int totalPage) {
            object[] results = this.EndInvoke(asyncResult);
            datas = ((LoginInfo[])(results[1]));
            totalPage = ((int)(results[2]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends info and the acting user; the reply's LoginInfo in slot 1 is a separate object
        /// from info, so changes to one do not reach the other.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CreateUser(LoginInfo info, LoginInfo actor, out LoginInfo newInfo) {
            // Two in-arguments, both LoginInfo, in signature order.
            object[] results = this.Invoke("CreateUser", new object[] {
                        info,
                        actor});
            newInfo = ((LoginInfo)(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous CreateUser; the new LoginInfo comes only from EndCreateUser.
        /// </summary>
        public System.IAsyncResult BeginCreateUser(LoginInfo info, LoginInfo actor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateUser", new object[] {
                        info,
                        actor}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads newInfo from slot 1 after the ErrorCode in slot 0.
        /// </summary>
        public ErrorCode EndCreateUser(System.IAsyncResult asyncResult, out LoginInfo newInfo) {
            object[] results = this.EndInvoke(asyncResult);
            newInfo = ((LoginInfo)(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends the LoginInfo to delete and the acting user; only an ErrorCode comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode DeleteUser(LoginInfo info, LoginInfo actor) {
            // info first, actor second; the two share a type, so the order is not checked at
            // compile time.
            object[] results = this.Invoke("DeleteUser", new object[] {
                        info,
                        actor});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Begin half of DeleteUser.
        /// </summary>
        public System.IAsyncResult BeginDeleteUser(LoginInfo info, LoginInfo actor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteUser", new object[] {
                        info,
                        actor}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ErrorCode; there are no out values.
        /// </summary>
        public ErrorCode EndDeleteUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Same paged layout as QueryUser but with ClientInfo rows: slot 1 holds the page of
        /// clients and slot 2 the page count.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/QueryClient", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode QueryClient(ClientInfo info, LoginInfo actor, int pageIndex, out ClientInfo[] datas, out int totalPage) {
            object[] results = this.Invoke("QueryClient", new object[] {
                        info,
                        actor,
                        pageIndex});
            // A page with no rows can come back as null, so check before indexing.
            datas = ((ClientInfo[])(results[1]));
            totalPage = ((int)(results[2]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous QueryClient; rows and page count are read in EndQueryClient.
        /// </summary>
        public System.IAsyncResult BeginQueryClient(ClientInfo info, LoginInfo actor, int pageIndex, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryClient", new object[] {
                        info,
                        actor,
                        pageIndex}, callback, asyncState);
        }
        
        /// <summary>
        /// Layout matches QueryClient: ErrorCode, rows, then page count.
        /// </summary>
        public ErrorCode EndQueryClient(System.IAsyncResult asyncResult, out ClientInfo[] datas, out int totalPage) {
            object[] results = this.EndInvoke(asyncResult);
            datas = ((ClientInfo[])(results[1]));
            totalPage = ((int)(results[2]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends a ClientInfo and the acting user; the ClientInfo in the reply is a fresh object
        /// whose fields come from the response, not from info.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateClient", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CreateClient(ClientInfo info, LoginInfo actor, out ClientInfo newInfo) {
            // ClientInfo first, then the acting user, as in the signature.
            object[] results = this.Invoke("CreateClient", new object[] {
                        info,
                        actor});
            newInfo = ((ClientInfo)(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Begin half of CreateClient; newInfo is available after EndCreateClient.
        /// </summary>
        public System.IAsyncResult BeginCreateClient(ClientInfo info, LoginInfo actor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateClient", new object[] {
                        info,
                        actor}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the returned ClientInfo from slot 1.
        /// </summary>
        public ErrorCode EndCreateClient(System.IAsyncResult asyncResult, out ClientInfo newInfo) {
            object[] results = this.EndInvoke(asyncResult);
            newInfo = ((ClientInfo)(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends the full ClientInfo with all its fields and returns only an ErrorCode; info is not
        /// updated from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifyClient", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ModifyClient(ClientInfo info, LoginInfo actor) {
            // Argument array order matches the signature, the client first and then the acting
            // user.
            object[] results = this.Invoke("ModifyClient", new object[] {
                        info,
                        actor});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous ModifyClient.
        /// </summary>
        public System.IAsyncResult BeginModifyClient(ClientInfo info, LoginInfo actor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyClient", new object[] {
                        info,
                        actor}, callback, asyncState);
        }
        
        /// <summary>
        /// The ErrorCode is the only value this reply carries.
        /// </summary>
        public ErrorCode EndModifyClient(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends the whole ClientInfo, not just its ClientID, together with the acting user.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteClient", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode DeleteClient(ClientInfo info, LoginInfo actor) {
            // Both arguments go as full objects in signature order.
            object[] results = this.Invoke("DeleteClient", new object[] {
                        info,
                        actor});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Begin half of DeleteClient.
        /// </summary>
        public System.IAsyncResult BeginDeleteClient(ClientInfo info, LoginInfo actor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteClient", new object[] {
                        info,
                        actor}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ErrorCode from slot 0.
        /// </summary>
        public ErrorCode EndDeleteClient(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Paged query over ConsumInfo rows, with the same reply layout as the other Query
        /// operations: ErrorCode, rows, page count.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/QueryConsume", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode QueryConsume(ConsumInfo info, LoginInfo actor, int pageIndex, out ConsumInfo[] datas, out int totalPage) {
            object[] results = this.Invoke("QueryConsume", new object[] {
                        info,
                        actor,
                        pageIndex});
            // Slot 1 may be null when the page is empty.
            datas = ((ConsumInfo[])(results[1]));
            totalPage = ((int)(results[2]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Starts a paged consumption query without blocking.
        /// </summary>
        public System.IAsyncResult BeginQueryConsume(ConsumInfo info, LoginInfo actor, int pageIndex, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConsume", new object[] {
                        info,
                        actor,
                        pageIndex}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks rows and page count in the same slot order as QueryConsume.
        /// </summary>
        public ErrorCode EndQueryConsume(System.IAsyncResult asyncResult, out ConsumInfo[] datas, out int totalPage) {
            object[] results = this.EndInvoke(asyncResult);
            datas = ((ConsumInfo[])(results[1]));
            totalPage = ((int)(results[2]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends a ConsumInfo and the acting user; the ConsumInfo in the reply is deserialized into
        /// a new object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateConsume", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode CreateConsume(ConsumInfo info, LoginInfo actor, out ConsumInfo newInfo) {
            // ConsumInfo first, acting user second.
            object[] results = this.Invoke("CreateConsume", new object[] {
                        info,
                        actor});
            newInfo = ((ConsumInfo)(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous CreateConsume; read the created record in EndCreateConsume.
        /// </summary>
        public System.IAsyncResult BeginCreateConsume(ConsumInfo info, LoginInfo actor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateConsume", new object[] {
                        info,
                        actor}, callback, asyncState);
        }
        
        /// <summary>
        /// newInfo comes from slot 1, after the ErrorCode.
        /// </summary>
        public ErrorCode EndCreateConsume(System.IAsyncResult asyncResult, out ConsumInfo newInfo) {
            object[] results = this.EndInvoke(asyncResult);
            newInfo = ((ConsumInfo)(results[1]));
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends the whole ConsumInfo and returns only an ErrorCode; the local object is left
        /// unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ModifyConsume", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode ModifyConsume(ConsumInfo info, LoginInfo actor) {
            // Same two-argument order as the other Modify operations.
            object[] results = this.Invoke("ModifyConsume", new object[] {
                        info,
                        actor});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Begin half of ModifyConsume.
        /// </summary>
        public System.IAsyncResult BeginModifyConsume(ConsumInfo info, LoginInfo actor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyConsume", new object[] {
                        info,
                        actor}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns just the ErrorCode.
        /// </summary>
        public ErrorCode EndModifyConsume(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Sends the whole ConsumInfo together with the acting user.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteConsume", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode DeleteConsume(ConsumInfo info, LoginInfo actor) {
            // Arguments keep the signature order.
            object[] results = this.Invoke("DeleteConsume", new object[] {
                        info,
                        actor});
            return ((ErrorCode)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous DeleteConsume.
        /// </summary>
        public System.IAsyncResult BeginDeleteConsume(ConsumInfo info, LoginInfo actor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteConsume", new object[] {
                        info,
                        actor}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the reply arrives if it has not yet, then returns its ErrorCode.
        /// </summary>
        public ErrorCode EndDeleteConsume(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ErrorCode)(results[0]));
        }
    }
    
    /// <summary>
    /// XmlSerializer writes each public field as a child element in declaration order; null strings
    /// are left out, while UserType and CreateDate are always written, so unset values go out as 0
    /// and DateTime.MinValue.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class LoginInfo {
        
        public string LoginID;
        
        public string Password;
        
        public string Creator;
        
        public int UserType;
        
        /// <summary>
        /// DateTime is a value type, so this element is present in every serialized LoginInfo.
        /// </summary>
        public System.DateTime CreateDate;
    }
    
    /// <summary>
    /// Total and Pay are whole numbers while Discount is a float; this proxy does no arithmetic
    /// between them, it only carries what is set.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ConsumInfo {
        
        public int ID;
        
        public int ClientID;
        
        public string ClientName;
        
        public string IDCard;
        
        public string Server;
        
        public string Doctor;
        
        public string Assist;
        
        /// <summary>
        /// Ints such as ID, ClientID and MRYID are always serialized, so an unset one goes out as
        /// 0.
        /// </summary>
        public int MRYID;
        
        public string MRYName;
        
        public string Consume1;
        
        public string Consume2;
        
        public string Consume3;
        
        public string Consume4;
        
        public string Consume5;
        
        public int Total;
        
        /// <summary>
        /// A float goes on the wire as its XML text form, so a value like 0.85 may not round-trip
        /// to exactly the same decimal text.
        /// </summary>
        public float Discount;
        
        public int Pay;
        
        public System.DateTime CreateDate;
    }
    
    /// <summary>
    /// Measurements such as Age, Height and Weight are strings, so they travel as whatever text was
    /// entered, with no numeric check in this proxy.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ClientInfo {
        
        /// <summary>
        /// ClientID and MRYID are the only value-type fields here; every string field is omitted
        /// from the XML when null.
        /// </summary>
        public int ClientID;
        
        public int MRYID;
        
        public string MRYName;
        
        public string ClientName;
        
        public string IdentityCard;
        
        public string Province;
        
        public string Gender;
        
        public string Mobile;
        
        public string Age;
        
        public string Height;
        
        public string Weight;
        
        public string Waistline;
        
        public string Circumference;
        
        public string HipLine;
        
        public string Address;
    }
    
    /// <summary>
    /// Every operation's first reply slot is deserialized into this class; a SOAP fault is raised
    /// instead as an exception by Invoke or EndInvoke, and then no ErrorCode is returned.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class ErrorCode {
        
        /// <summary>
        /// An int element that is always written when serializing; it reads as 0 if the reply left
        /// it out.
        /// </summary>
        public int Code;
        
        /// <summary>
        /// Null when the reply has no message element.
        /// </summary>
        public string Msg;
    }
}
#pragma warning restore 1591
