/*
 * Technical figures attached to a result: flags, durations, counts, a pool entry index, and two
 * text fields, each with a matching size field. All are public fields, which the XML serializer
 * maps by name.
 */
namespace com.lornetro.wsvc
{
    [System.Xml.Serialization.SoapTypeAttribute("CObdelixTechnicalInfos", "http://www.lornetro.com/WSS")]
    public class CObdelixTechnicalInfos
    {

        public bool busy;

        public bool changeLanguage;

        public bool changeUserId;

        public bool flushObdelix;

        public double loadWebsDuration;

        public int nbDistributionCycle;

        public double poolDistribDuration;

        public int poolEntryIdx;

        public double poolExecDuration;

        public double poolRequestDuration;

        public double poolWaitDuration;

        public string processReport;

        public int processReportSize;

        public bool reloadWebs;

        public bool resumitAfterDBOpen;

        public int rowInDistribStack;

        public double totalDuration;

        public string traceRequest;

        public int traceRequestSize;
    }
}
