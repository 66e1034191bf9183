using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Driving.Proto.Data;
using System.ServiceModel;

namespace SOLRINEX.Framework.Protocol.Central.Interface
{
    /// <summary>
    /// The contract and configuration names are fixed as "IGeocoding", so renaming this interface
    /// does not change the service contract. Under WCF's AsyncPattern each Begin operation pairs
    /// with the End method of the same name, and the End methods carry no OperationContract.
    /// </summary>
    [ServiceContract(Name = "IGeocoding", ConfigurationName = "IGeocoding")]
    public interface IGeocodingClient
    {
        /// <summary>Geocoding interface</summary>
        /// <param name="location">Location to decode</param>
        /// <param name="priority">Priority of the request (low=lossy; high=most info)</param>
        /// <param name="requesterName">Requester name</param>
        /// <returns>Address of a location</returns>
        [OperationContract]
        Address GetAddress(Location location, RequestPriority priority, string requesterName);

        /// <summary>Geocoding interface</summary>
        /// <param name="location">Location to decode</param>
        /// <param name="priority">Priority of the request (low=lossy; high=most info)</param>
        /// <param name="requesterName">Requester name</param>
        /// <param name="callback">Async Callback</param>
        /// <param name="asyncState">Async State</param>
        [OperationContract(AsyncPattern = true)]
        System.IAsyncResult BeginGetAddress(Location location, RequestPriority priority, string requesterName, System.AsyncCallback callback, object asyncState);

        /// <summary>Geocoding interface</summary>
        /// <param name="result">ASYNC result</param>
        Address EndGetAddress(System.IAsyncResult result);

        ///<summary>Reverse Geocoding interface</summary>
        ///<param name="address">partial Addr Ex Addr+State Addr+zipCode</param>
        ///<param name="priority">Priority of the request (low=lossy; high=most info)</param>
        ///<param name="requesterName">Requester name</param>
        ///<param name="callback">Async Callback</param>
        ///<param name="state">Async State</param>
        [OperationContract(AsyncPattern = true)]
        System.IAsyncResult BeginGetLocation(string address, RequestPriority priority, string requesterName, System.AsyncCallback callback, object state);

        ///<summary>Reverse Geocoding interface</summary>
        ///<param name="result">Ayncronous result</param>
        Address EndGetLocation(System.IAsyncResult result);

    }
}
