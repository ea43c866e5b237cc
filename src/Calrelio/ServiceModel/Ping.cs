using System;
using ServiceStack;

namespace Calrelio.ServiceModel
{
    /// <summary>
    /// Health check route; the request carries no fields.
    /// </summary>
    [Route("/ping")]
    public class Ping : IReturn<PingResponse> { }

    /// <summary>
    /// ServerTime lets a caller compare clocks with the server.
    /// </summary>
    public class PingResponse
    {
        public virtual string Status { get; set; }

        public virtual DateTime ServerTime { get; set; }
    }
}
