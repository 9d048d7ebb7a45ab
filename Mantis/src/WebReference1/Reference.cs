/*
 * Provides a synchronous and asynchronous SOAP client for the tournament data interchange service,
 * along with the plain message classes it sends and receives. The client class picks its endpoint
 * when it is constructed and can be given an authenticated web proxy. Each operation packs its
 * arguments into an object array and hands them to Invoke or BeginInvoke on
 * SoapHttpClientProtocol, so the array order must match the service's parameter order. Most
 * operations come in two shapes: an older one that returns a bare value or DataSet, and a WS_ one
 * that usually also takes a language string and returns a status envelope (stringResponse or
 * datasetResponse). Every operation except the sign-in and update calls takes an authticket string
 * as its first argument. Warning 1591 (missing XML documentation) is turned off for the whole file
 * and turned back on at its end.
 */
#pragma warning disable 1591

namespace Mantis.WebReference1 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UDETournamentDataInterchangeSoap", Namespace="http://webservices.priratorentertainment.com/")]
    public partial class UDETournamentDataInterchange : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Backing store for UseProxy; it stays false until a caller sets the property.
        /// </summary>
        private bool boolUseProxy = false;


        /// <summary>
        /// Resolves the endpoint once, when the object is created; later changes to the config file
        /// do not affect an existing instance.
        /// </summary>
        public UDETournamentDataInterchange() {
            // The appSettings key is the client's full type name, so renaming the namespace or
            // class without renaming the key silently falls back to the default URL.
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["Mantis.WebReference1.UDETournamentDataInterchange"];
            // A key that is present but holds an empty value still takes this branch, which leaves
            // Url empty instead of using the fallback.
            if ((urlSetting != null)) {
                // Concatenating with an empty string gives the same text as the setting.
                this.Url = string.Concat(urlSetting, "");
            }
            else {
                // Used only when the config file has no entry for the key above.
                this.Url = "http://localhost/mantis/ude_players.asmx";
            }
        }

        /// <summary>
        /// Plain flag with no side effects: setting it neither creates nor removes a proxy. Only
        /// SetProxy changes the Proxy that calls actually use.
        /// </summary>
        public bool UseProxy
        {
            get { return boolUseProxy; }
            set { boolUseProxy = value; }
        }

        /// <summary>
        /// Routes every later call on this instance through the given proxy. It replaces any proxy
        /// set earlier, so call it before the first request that needs it.
        /// </summary>
        public void SetProxy(System.Uri UriProxy, string strUser, string strPWD)
        {
            System.Net.WebProxy myProxy = new System.Net.WebProxy(UriProxy);
            // Addresses on the local network skip the proxy, so a localhost endpoint (such as the
            // constructor's fallback) is reached directly.
            myProxy.BypassProxyOnLocal = true;
            // The credentials are for the proxy itself and are not sent to the web service
            // endpoint.
            System.Net.NetworkCredential myCredential = new System.Net.NetworkCredential(strUser,strPWD);
            myProxy.Credentials = myCredential;
            // Assigning Proxy on the base protocol class applies it to every synchronous and
            // asynchronous call this instance makes afterwards.
            this.Proxy = myProxy;
        }

        /// <summary>
        /// The first string is the SOAPAction header. Literal with Wrapped means the arguments go
        /// inside one element named after the method, in the request namespace, each named after
        /// its parameter. Renaming a C# parameter therefore changes the XML the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/AuthenticateUser", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AuthenticateUser(loginInfo login) {
            // Invoke sends the request and blocks until the reply is parsed. A SOAP fault from the
            // server comes back as an exception, not as a return value.
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        login});
            // The reply's first element is cast directly, so if the service returns a different
            // type the call fails with an InvalidCastException.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Returns at once. Pass the returned IAsyncResult to EndAuthenticateUser to get the ticket
        /// string.
        /// </summary>
        public System.IAsyncResult BeginAuthenticateUser(loginInfo login, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthenticateUser", new object[] {
                        login}, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the call completes if it has not already. Any transport or SOAP fault from
        /// the call is raised here, not in the Begin method.
        /// </summary>
        public string EndAuthenticateUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Same login message as AuthenticateUser plus a language string. The answer comes wrapped
        /// in a stringResponse, so the caller reads the status code and message as well as the
        /// value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_AuthenticateUser", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public stringResponse WS_AuthenticateUser(loginInfo login, string strLanguage) {
            // The argument order (login, language) must match the service's parameter order,
            // because Invoke matches arguments to the method's parameters by position.
            object[] results = this.Invoke("WS_AuthenticateUser", new object[] {
                        login,
                        strLanguage});
            return ((stringResponse)(results[0]));
        }

        /// <summary>
        /// Asynchronous form of WS_AuthenticateUser. Pair it with EndWS_AuthenticateUser on the
        /// same instance.
        /// </summary>
        public System.IAsyncResult BeginWS_AuthenticateUser(loginInfo login, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_AuthenticateUser", new object[] {
                        login,
                        strLanguage}, callback, asyncState);
        }

        public stringResponse EndWS_AuthenticateUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((stringResponse)(results[0]));
        }

        /// <summary>
        /// Takes no authticket, so it can be called before anyone signs in. It returns a bare
        /// string with no status envelope.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_UpdateMantis", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WS_UpdateMantis(string strKeyName, string strLanguage)
        {
            // Two strings in a row: swapping key name and language still compiles but sends the
            // values under the wrong element names.
            object[] results = this.Invoke("WS_UpdateMantis", new object[] {
                        strKeyName, strLanguage});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Asynchronous form of WS_UpdateMantis. The string result is available from
        /// EndWS_UpdateMantis.
        /// </summary>
        public System.IAsyncResult BeginWS_UpdateMantis(string strKeyName, string strLanguage, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("WS_UpdateMantis", new object[] {
                        strKeyName, strLanguage}, callback, asyncState);
        }

        public string EndWS_UpdateMantis(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Extends WS_UpdateMantis with a version string as a third argument. Its SOAPAction and
        /// element names are separate, so the server treats it as its own operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_UpdateMantisEx", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WS_UpdateMantisEx(string strKeyName, string strLanguage, string version)
        {
            // Three strings in a row; the positions must stay (key name, language, version).
            object[] results = this.Invoke("WS_UpdateMantisEx", new object[] {
                        strKeyName, strLanguage, version});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Asynchronous form of WS_UpdateMantisEx, completed by EndWS_UpdateMantisEx.
        /// </summary>
        public System.IAsyncResult BeginWS_UpdateMantisEx(string strKeyName, string strLanguage, string version, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("WS_UpdateMantisEx", new object[] {
                        strKeyName, strLanguage, version}, callback, asyncState);
        }

        public string EndWS_UpdateMantisEx(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Sends a filled tournamentInfo and gets back a 64-bit number, unlike GetLocationID, which
        /// returns a 32-bit int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/SanctionTournament", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long SanctionTournament(string authticket, tournamentInfo td) {
            object[] results = this.Invoke("SanctionTournament", new object[] {
                        authticket,
                        td});
            // The reply is unboxed straight to long; a reply typed any other way fails with an
            // InvalidCastException.
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of SanctionTournament. EndSanctionTournament returns the same long.
        /// </summary>
        public System.IAsyncResult BeginSanctionTournament(string authticket, tournamentInfo td, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SanctionTournament", new object[] {
                        authticket,
                        td}, callback, asyncState);
        }
        
        public long EndSanctionTournament(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Enveloped form of SanctionTournament: the same ticket and tournament, plus a language
        /// string. The result is a stringResponse instead of a bare long.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_SanctionTournament", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public stringResponse WS_SanctionTournament(string authticket, tournamentInfo td, string strLanguage) {
            // Argument order is (ticket, tournament, language); the tournamentInfo is serialized
            // according to the field layout of that class below.
            object[] results = this.Invoke("WS_SanctionTournament", new object[] {
                        authticket,
                        td,
                        strLanguage});
            return ((stringResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_SanctionTournament, completed by EndWS_SanctionTournament.
        /// </summary>
        public System.IAsyncResult BeginWS_SanctionTournament(string authticket, tournamentInfo td, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_SanctionTournament", new object[] {
                        authticket,
                        td,
                        strLanguage}, callback, asyncState);
        }
        
        public stringResponse EndWS_SanctionTournament(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((stringResponse)(results[0]));
        }
        
        /// <summary>
        /// Note the parameter order here is (ticket, language, since-date), which differs from
        /// WS_GetPlayerData's (ticket, since-date, language). The compiler cannot catch a swap
        /// between these two strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_GetTOSanctionedTourns", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public datasetResponse WS_GetTOSanctionedTourns(string authticket, string strLanguage, string strSinceThisDate) {
            // The date travels as plain text, so its format is whatever the caller produces; this
            // code does not check or convert it.
            object[] results = this.Invoke("WS_GetTOSanctionedTourns", new object[] {
                        authticket,
                        strLanguage,
                        strSinceThisDate});
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_GetTOSanctionedTourns, keeping the same (ticket, language,
        /// since-date) order.
        /// </summary>
        public System.IAsyncResult BeginWS_GetTOSanctionedTourns(string authticket, string strLanguage, string strSinceThisDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_GetTOSanctionedTourns", new object[] {
                        authticket,
                        strLanguage,
                        strSinceThisDate}, callback, asyncState);
        }
        
        public datasetResponse EndWS_GetTOSanctionedTourns(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Parameter order is (ticket, since-date, language); see WS_GetTOSanctionedTourns for the
        /// opposite order of the last two strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_GetPlayerData", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public datasetResponse WS_GetPlayerData(string authticket, string strSinceThisDate, string strLanguage) {
            object[] results = this.Invoke("WS_GetPlayerData", new object[] {
                        authticket,
                        strSinceThisDate,
                        strLanguage});
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_GetPlayerData, keeping the (ticket, since-date, language) order.
        /// </summary>
        public System.IAsyncResult BeginWS_GetPlayerData(string authticket, string strSinceThisDate, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_GetPlayerData", new object[] {
                        authticket,
                        strSinceThisDate,
                        strLanguage}, callback, asyncState);
        }
        
        public datasetResponse EndWS_GetPlayerData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Adds an int argument between the date and the language. It is boxed into the argument
        /// array and always sent, so a default of 0 still reaches the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_GetPlayerDataEx", RequestNamespace = "http://webservices.priratorentertainment.com/", ResponseNamespace = "http://webservices.priratorentertainment.com/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public datasetResponse WS_GetPlayerDataEx(string authticket, string strSinceThisDate, int number, string strLanguage) {
            // Four positions: ticket, since-date, number, language.
            object[] results = this.Invoke("WS_GetPlayerDataEx", new object[] {
                        authticket,
                        strSinceThisDate,
                        number,
                        strLanguage});
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_GetPlayerDataEx, completed by EndWS_GetPlayerDataEx.
        /// </summary>
        public System.IAsyncResult BeginWS_GetPlayerDataEx(string authticket, string strSinceThisDate, int number, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_GetPlayerDataEx", new object[] {
                        authticket,
                        strSinceThisDate,
                        number,
                        strLanguage}, callback, asyncState);
        }
        
        public datasetResponse EndWS_GetPlayerDataEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Older player query: no language and no envelope. The DataSet comes back directly, so
        /// there is no status code to check.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/GetPlayerData", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPlayerData(string authticket, string strSinceThisDate) {
            object[] results = this.Invoke("GetPlayerData", new object[] {
                        authticket,
                        strSinceThisDate});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of GetPlayerData. EndGetPlayerData returns the raw DataSet.
        /// </summary>
        public System.IAsyncResult BeginGetPlayerData(string authticket, string strSinceThisDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPlayerData", new object[] {
                        authticket,
                        strSinceThisDate}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetPlayerData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Sends a full locationInfo and gets back an int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/GetLocationID", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetLocationID(string authticket, locationInfo loc) {
            object[] results = this.Invoke("GetLocationID", new object[] {
                        authticket,
                        loc});
            // Unboxes the reply to int; unlike SanctionTournament, this result is 32-bit.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of GetLocationID, completed by EndGetLocationID.
        /// </summary>
        public System.IAsyncResult BeginGetLocationID(string authticket, locationInfo loc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLocationID", new object[] {
                        authticket,
                        loc}, callback, asyncState);
        }
        
        public int EndGetLocationID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Same request as GetLocationID plus a language string. The answer comes as a
        /// stringResponse rather than an int, so any numeric value has to be read from
        /// strReturnValue.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_GetLocationID", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public stringResponse WS_GetLocationID(string authticket, locationInfo loc, string strLanguage) {
            object[] results = this.Invoke("WS_GetLocationID", new object[] {
                        authticket,
                        loc,
                        strLanguage});
            return ((stringResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_GetLocationID, completed by EndWS_GetLocationID.
        /// </summary>
        public System.IAsyncResult BeginWS_GetLocationID(string authticket, locationInfo loc, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_GetLocationID", new object[] {
                        authticket,
                        loc,
                        strLanguage}, callback, asyncState);
        }
        
        public stringResponse EndWS_GetLocationID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((stringResponse)(results[0]));
        }
        
        /// <summary>
        /// Takes only the ticket and returns a bare DataSet.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/GetTOsLocations", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTOsLocations(string authticket) {
            object[] results = this.Invoke("GetTOsLocations", new object[] {
                        authticket});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of GetTOsLocations.
        /// </summary>
        public System.IAsyncResult BeginGetTOsLocations(string authticket, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTOsLocations", new object[] {
                        authticket}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetTOsLocations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Enveloped form of GetTOsLocations; the DataSet is in the ds field of the
        /// datasetResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_GetTOsLocations", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public datasetResponse WS_GetTOsLocations(string authticket, string strLanguage) {
            object[] results = this.Invoke("WS_GetTOsLocations", new object[] {
                        authticket,
                        strLanguage});
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_GetTOsLocations.
        /// </summary>
        public System.IAsyncResult BeginWS_GetTOsLocations(string authticket, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_GetTOsLocations", new object[] {
                        authticket,
                        strLanguage}, callback, asyncState);
        }
        
        public datasetResponse EndWS_GetTOsLocations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Same signature and envelope as WS_GetTOsLocations but a different SOAPAction and
        /// operation name, so the two cannot be swapped by changing only arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_GetAllLocations", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public datasetResponse WS_GetAllLocations(string authticket, string strLanguage) {
            object[] results = this.Invoke("WS_GetAllLocations", new object[] {
                        authticket,
                        strLanguage});
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_GetAllLocations.
        /// </summary>
        public System.IAsyncResult BeginWS_GetAllLocations(string authticket, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_GetAllLocations", new object[] {
                        authticket,
                        strLanguage}, callback, asyncState);
        }
        
        public datasetResponse EndWS_GetAllLocations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Results are sent as one string argument, not as a DataSet or typed class, so this proxy
        /// does nothing to check their structure.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_PostTournamentResults", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public stringResponse WS_PostTournamentResults(string authticket, string TournamentData, string strLanguage) {
            // Order is (ticket, results text, language); the results string is XML-escaped by the
            // serializer, not embedded as markup.
            object[] results = this.Invoke("WS_PostTournamentResults", new object[] {
                        authticket,
                        TournamentData,
                        strLanguage});
            return ((stringResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_PostTournamentResults, completed by EndWS_PostTournamentResults.
        /// </summary>
        public System.IAsyncResult BeginWS_PostTournamentResults(string authticket, string TournamentData, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_PostTournamentResults", new object[] {
                        authticket,
                        TournamentData,
                        strLanguage}, callback, asyncState);
        }
        
        public stringResponse EndWS_PostTournamentResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((stringResponse)(results[0]));
        }
        
        /// <summary>
        /// Older upload form: the same ticket and results string, but the reply is a bare bool with
        /// no status message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/PostTournamentResults", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PostTournamentResults(string authticket, string TournamentData) {
            object[] results = this.Invoke("PostTournamentResults", new object[] {
                        authticket,
                        TournamentData});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of PostTournamentResults; EndPostTournamentResults yields the bool.
        /// </summary>
        public System.IAsyncResult BeginPostTournamentResults(string authticket, string TournamentData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PostTournamentResults", new object[] {
                        authticket,
                        TournamentData}, callback, asyncState);
        }
        
        public bool EndPostTournamentResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Has no WS_ prefix yet still takes a language string and returns a datasetResponse. The
        /// int id sits between the ticket and the language.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/GetDatabaseUpdates", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public datasetResponse GetDatabaseUpdates(string authticket, int last_update_id, string strLanguage) {
            // The int is boxed into the argument array and always sent, so an id of 0 is still a
            // value the server receives.
            object[] results = this.Invoke("GetDatabaseUpdates", new object[] {
                        authticket,
                        last_update_id,
                        strLanguage});
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of GetDatabaseUpdates.
        /// </summary>
        public System.IAsyncResult BeginGetDatabaseUpdates(string authticket, int last_update_id, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDatabaseUpdates", new object[] {
                        authticket,
                        last_update_id,
                        strLanguage}, callback, asyncState);
        }
        
        public datasetResponse EndGetDatabaseUpdates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// The only call that sends a DataSet. The serializer writes the DataSet's schema and data
        /// together, so the table and column layout the caller builds is what the server sees.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_ValidateTournamentStatus", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public datasetResponse WS_ValidateTournamentStatus(string authticket, System.Data.DataSet sanctioning_id_ds) {
            // No language argument here; the array holds just the ticket and the DataSet.
            object[] results = this.Invoke("WS_ValidateTournamentStatus", new object[] {
                        authticket,
                        sanctioning_id_ds});
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_ValidateTournamentStatus. The caller must not change the DataSet
        /// until the request has been sent.
        /// </summary>
        public System.IAsyncResult BeginWS_ValidateTournamentStatus(string authticket, System.Data.DataSet sanctioning_id_ds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_ValidateTournamentStatus", new object[] {
                        authticket,
                        sanctioning_id_ds}, callback, asyncState);
        }
        
        public datasetResponse EndWS_ValidateTournamentStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Enveloped call taking the ticket and a language string; the list is in the ds field of
        /// the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_GetCurrentGameList", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public datasetResponse WS_GetCurrentGameList(string authticket, string strLanguage) {
            object[] results = this.Invoke("WS_GetCurrentGameList", new object[] {
                        authticket,
                        strLanguage});
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_GetCurrentGameList.
        /// </summary>
        public System.IAsyncResult BeginWS_GetCurrentGameList(string authticket, string strLanguage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_GetCurrentGameList", new object[] {
                        authticket,
                        strLanguage}, callback, asyncState);
        }
        
        public datasetResponse EndWS_GetCurrentGameList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((datasetResponse)(results[0]));
        }
        
        /// <summary>
        /// Ticket-only call returning a bare DataSet.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/GetProPlayerList", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetProPlayerList(string authticket) {
            object[] results = this.Invoke("GetProPlayerList", new object[] {
                        authticket});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of GetProPlayerList.
        /// </summary>
        public System.IAsyncResult BeginGetProPlayerList(string authticket, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProPlayerList", new object[] {
                        authticket}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetProPlayerList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Despite the WS_ prefix, this takes a key string instead of a language and returns a bare
        /// DataSet with no status envelope.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservices.priratorentertainment.com/WS_GetPlayerInformation", RequestNamespace="http://webservices.priratorentertainment.com/", ResponseNamespace="http://webservices.priratorentertainment.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet WS_GetPlayerInformation(string authticket, string key) {
            object[] results = this.Invoke("WS_GetPlayerInformation", new object[] {
                        authticket,
                        key});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous form of WS_GetPlayerInformation, keeping the (ticket, key) order.
        /// </summary>
        public System.IAsyncResult BeginWS_GetPlayerInformation(string authticket, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WS_GetPlayerInformation", new object[] {
                        authticket,
                        key}, callback, asyncState);
        }
        
        public System.Data.DataSet EndWS_GetPlayerInformation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.priratorentertainment.com/")]
    public partial class loginInfo {
        
        /// <summary>
        /// Login message for both sign-in calls. XmlSerializer writes public fields as child
        /// elements named exactly as declared, so renaming a field changes the wire format. A null
        /// field is omitted from the XML rather than sent as an empty element.
        /// </summary>
        public string username;
        
        public string password;

        /// <summary>
        /// Sent along with the credentials in every sign-in request; leaving it null drops the
        /// element.
        /// </summary>
        public string mantisversion;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.priratorentertainment.com/")]
    public partial class locationInfo {
        
        /// <summary>
        /// Venue message for the location-id calls. Every member is a string, so fields the caller
        /// leaves null are simply omitted from the request.
        /// </summary>
        public string location_name;
        
        public string address1;
        
        public string address2;
        
        public string address3;
        
        public string city;
        
        public string state;
        
        public string zip;
        
        public string country;
        
        public string phone1;
        
        public string phone2;
        
        public string url;
        
        public string comments;
        
        public string contact_first;
        
        public string contact_last;
        
        /// <summary>
        /// Text rather than bool, so its accepted values are up to the service; this class does not
        /// restrict them.
        /// </summary>
        public string active;
        
        public string email;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.priratorentertainment.com/")]
    public partial class datasetResponse {
        
        /// <summary>
        /// Envelope for the dataset-returning WS_ calls. The DataSet in ds is only meaningful
        /// together with the status code and message, and callers should check them before reading
        /// it.
        /// </summary>
        public int intStatusCode;
        
        public string strStatusMessage;
        
        /// <summary>
        /// Carries its own schema inside the reply, so the tables and columns depend on the
        /// operation that filled it.
        /// </summary>
        public System.Data.DataSet ds;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.priratorentertainment.com/")]
    public partial class tournamentInfo {
        
        /// <summary>
        /// Tournament message for both sanction calls. Int and bool fields are value types and are
        /// always serialized, so an unset one goes out as 0 or false, not as a missing element.
        /// Unset string fields are left out.
        /// </summary>
        public string tournament_name;
        
        /// <summary>
        /// Numeric venue id, alongside the free-text location field below; both can be filled at
        /// once.
        /// </summary>
        public int location_id;
        
        public int head_judge_ude_num;
        
        public int to_ude_num;
        
        /// <summary>
        /// Dates in this class are strings, so their format is up to whoever fills them.
        /// </summary>
        public string date_held;
        
        public int rounds;
        
        public int created_by;
        
        public string date_created;
        
        public int format_id;
        
        public int game_id;
        
        /// <summary>
        /// Held as an int, not as a time type; its unit is not defined here.
        /// </summary>
        public int start_time;
        
        public int age_level;
        
        /// <summary>
        /// Always sent; false is indistinguishable from "not set" on the wire.
        /// </summary>
        public bool request_higher_challenge;
        
        public string challenge_request_status;
        
        /// <summary>
        /// A string here, while SanctionTournament returns a long; any conversion between the two
        /// is up to the caller.
        /// </summary>
        public string sanctioning_number;
        
        /// <summary>
        /// Minimum and maximum team size go as separate ints, and nothing here checks that the
        /// minimum is not above the maximum.
        /// </summary>
        public int team_size_min;
        
        public int team_size_max;
        
        public bool hobby_league;
        
        public int age_restrictions;
        
        public string tourn_organizer_name;
        
        public string location;
        
        public string format;
        
        public string game;
        
        public string head_judge_name;
        
        public string attendance;
        
        public string premiere_level;
        
        public string weight;
        
        public string playoff_cut;
        
        public string winner;
        
        /// <summary>
        /// Separate from loginInfo.mantisversion; each message carries its own version text.
        /// </summary>
        public string mantis_version;

        public string to_email;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservices.priratorentertainment.com/")]
    public partial class stringResponse {
        
        /// <summary>
        /// Envelope for the string-returning WS_ calls. The code and message describe the result,
        /// and strReturnValue carries the payload, such as a ticket or an id written as text, which
        /// the caller has to parse.
        /// </summary>
        public int intStatusCode;
        
        public string strStatusMessage;
        
        /// <summary>
        /// Always a string, even when the operation's bare counterpart returns a long or int.
        /// </summary>
        public string strReturnValue;
    }
}

#pragma warning restore 1591
