/*
 * Maps string keys to address strings; Addresses is null until assigned.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Config
{
  public class FirewallAddressesConfiguration
  {
    public Dictionary<string, string> Addresses { get; set; }
  }
}
