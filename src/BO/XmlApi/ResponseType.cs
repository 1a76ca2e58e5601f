/*
 * Outcome of a licence check, carried in the server's XML reply.
 */
namespace proxy.notracks.BO.XmlApi
{
    public enum ResponseType
    {
        OK,
        InvalidLicense,
        UnknownError
    }
}
