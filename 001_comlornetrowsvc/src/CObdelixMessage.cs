/*
 * One entry of a result's message list: a text and a type.
 */
namespace com.lornetro.wsvc
{
    [System.Xml.Serialization.SoapTypeAttribute("CObdelixMessage", "http://www.lornetro.com/WSS")]
    public class CObdelixMessage
    {

        public string message;

        public string type;
    }
}
