/*
 * Declares the WCF contract that the self-hosted service exposes at its endpoint, with operations
 * for coordinate conversion and status reporting.
 */
using System.ServiceModel;

namespace UtmConvert
{
    [ServiceContract]
    public interface IUtmConvertService
    {
        [OperationContract]
        void DoWork();
        [OperationContract]
        Point convertLatLonToUtm(
            string lat,
            char ns,
            string lon,
            char ew,
            string format,
            string datum
        );
        [OperationContract]
        string getStatus();

    }
}
