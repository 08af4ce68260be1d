using System.Collections.Generic;


namespace SolsaFen.Webserver
{
  /// <summary>
  /// Holds one request and its response. Every string field and the split path stay null until
  /// assigned.
  /// </summary>
  public class Webdata
  {

    #region private Fields

    /// <summary>
    /// URI
    /// </summary>
    string            uri;

    string[]          uriParts;

    /// <summary>
    /// GET,PUT,POST or DELETE
    /// </summary>
    string verb;

    string contentType;

    string request;

    string requestHeader;

    Dictionary<string, string> requestHeaderParts;

    string requestData;

    int responseCode;

    string responseHeader;

    string responseHeaderAddon;


    string responseData;

    #endregion
    /// <summary>
    /// constructor 
    /// </summary>
    public Webdata()
    {
      // Defaults to 200, so a handler that never sets a code answers with success.
      responseCode=200;
      // Created here so the header parts are never null unless the setter assigns null. Keys use
      // the default comparer, so lookups are case-sensitive, and Add throws on a repeated header
      // name while the indexer overwrites it.
      requestHeaderParts = new Dictionary<string, string>();
    }


    /// <summary>
    /// Property URI
    /// </summary>
    public string Uri { get { return uri; } set { uri = value; } }


    public string[] UriParts { get { return uriParts; } set { uriParts = value; } }
    /// <summary>
    /// Property Verb
    /// </summary>
    public string Verb { get { return verb; } set { verb = value; } }

    /// <summary>
    /// Property ContentType
    /// </summary>
    public string ContentType { get { return contentType; } set { contentType = value; } }

    /// <summary>
    /// Property Request  , the whole request
    /// </summary>
    public string Request { get { return request; } set { request = value; } }
    /// <summary>
    /// Property RequestHeader
    /// </summary>
    public string RequestHeader { get { return requestHeader; } set { requestHeader = value; } }

    /// <summary>
    /// Dictionary with request header parts
    /// </summary>
    public Dictionary<string, string> RequestHeaderParts { get { return requestHeaderParts; }set { requestHeaderParts = value; } }

    /// <summary>
    /// Property RequestData
    /// </summary>
    public string RequestData { get { return requestData; } set { requestData = value; } }

    /// <summary>
    /// response http code 
    /// </summary>
    public int ResponseCode { get { return responseCode; } set { responseCode = value; } }

    /// <summary>
    /// response header
    /// </summary>
    public string ResponseHeader { get { return responseHeader; } set { responseHeader = value; } }

    /// <summary>
    /// response header addon
    /// </summary>
    public string ResponseHeaderAddon { get { return responseHeaderAddon; } set { responseHeaderAddon = value; } }


    /// <summary>
    /// Property ResponseData
    /// </summary>

    public string ResponseData { get { return responseData; } set { responseData = value; } }





  }


}
