/*
 * A string key/value pair, sent in arrays as object keys.
 */
namespace com.lornetro.wsvc
{
    [System.Xml.Serialization.SoapTypeAttribute("CObdelixParamKeyValue", "http://www.lornetro.com/WSS")]
    public class CObdelixParamKeyValue
    {

        public string key;

        public string value;
    }
}
