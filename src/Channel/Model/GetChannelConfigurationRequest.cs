/*
 * An empty request type; the configuration call takes no input.
 */
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model
{
    public class GetChannelConfigurationRequest : RestServiceRequest
    {
    }
}
