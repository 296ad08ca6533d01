/*
 * Carries the identity data of a token request with value equality, so instances with matching
 * token, MAC data, VM flag, serial and unique identifier compare equal and hash alike.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class TokenRequestDTO
  {
    public string token { get; set; }
    public string macaddress { get; set; }
    public IEnumerable<string> lista_macaddress { get; set; }
    public bool is_vm { get; set; }
    public string numero_serial { get; set; }
    public string identificador_unico { get; set; }

    public override bool Equals(object obj)
    {
      TokenRequestDTO t2 = obj as TokenRequestDTO;
      if (t2 == null)
      {
        return false;
      }
      // The MAC lists match when both references are the same, including both null, or when both
      // are non-null with the same elements in the same order; a null list and an empty list are
      // unequal.
      return this.token == t2.token && this.macaddress == t2.macaddress && this.is_vm == t2.is_vm && this.numero_serial == t2.numero_serial && this.identificador_unico == t2.identificador_unico
        && (this.lista_macaddress == t2.lista_macaddress || (this.lista_macaddress != null && t2.lista_macaddress != null && this.lista_macaddress.SequenceEqual(t2.lista_macaddress)));
    }
    public override int GetHashCode()
    {
      // HashCode.Combine is seeded per process, so these hashes must not be persisted or compared
      // across runs.
      int hash = HashCode.Combine(token, macaddress, is_vm, numero_serial, identificador_unico);
      if (lista_macaddress != null)
      {
        // Each MAC is folded in order, matching the order-sensitive SequenceEqual, so equal
        // instances get equal hashes.
        foreach (string mac in lista_macaddress)
        {
          hash = HashCode.Combine(hash, mac);
        }
      }
      return hash;
    }
  }
}
