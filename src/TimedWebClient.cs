/*
 * Extends WebClient so that every request it builds gets a timeout in milliseconds, defaulting to
 * 600,000. The timeout is applied in GetWebRequest before the request is returned.
 */
using System;
using System.Net;

namespace ixvinix
{
   
    public class TimedWebClient : WebClient
    {
     
            // Timeout in milliseconds, default = 600,000 msec
        public int Timeout { get; set; }

            public TimedWebClient()
          {
                this.Timeout = 600000;
          }

            protected override WebRequest GetWebRequest(Uri address)
          {
                var objWebRequest = base.GetWebRequest(address);
                objWebRequest.Timeout = this.Timeout;
                return objWebRequest;
          }
        }
    }
