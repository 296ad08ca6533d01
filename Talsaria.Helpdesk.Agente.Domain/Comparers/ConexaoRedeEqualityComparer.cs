/*
 * Gives ConexaoRede network-connection records value equality, so two instances describing the
 * same adapter state count as one in hashed collections and LINQ set operations. Equals compares
 * seventeen members with ==, and GetHashCode adds those same seventeen members to a HashCode
 * accumulator.
 */
using System;
using System.Collections.Generic;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Comparers;

public class ConexaoRedeEqualityComparer : IEqualityComparer<ConexaoRede>
{
    public bool Equals(ConexaoRede? x, ConexaoRede? y)
    {
        // The same reference, including both null, is equal before any member is read. After that,
        // a single null is never equal.
        if (ReferenceEquals(x, y))
            return true;

        if (x is null)
            return false;

        if (y is null)
            return false;

        // The comparison stops at the first differing member. A member added to the entity must go
        // here and into GetHashCode, or changes to it go unnoticed.
        return x.Sid == y.Sid
            && x.Nome == y.Nome
            && x.Descricao == y.Descricao
            && x.Tipo == y.Tipo
            && x.Status == y.Status
            && x.EnderecoIpv6 == y.EnderecoIpv6
            && x.EnderecoIpv4 == y.EnderecoIpv4
            && x.MascaraIpv4 == y.MascaraIpv4
            && x.Velocidade == y.Velocidade
            && x.DHCP == y.DHCP
            && x.DHCPHabilitado == y.DHCPHabilitado
            && x.EnderecoFisico == y.EnderecoFisico
            && x.Gateway == y.Gateway
            && x.GatewayPadrao == y.GatewayPadrao
            && x.IpExterno == y.IpExterno
            && x.Dns1 == y.Dns1
            && x.Dns2 == y.Dns2;
    }

    public int GetHashCode(ConexaoRede obj)
    {
        var hashCode = new HashCode();

        // A null obj throws on the first member read, since no null check precedes these calls.
        hashCode.Add(base.GetHashCode());
        hashCode.Add(obj.Sid);
        hashCode.Add(obj.Nome);
        hashCode.Add(obj.Descricao);
        hashCode.Add(obj.Tipo);
        hashCode.Add(obj.Status);
        hashCode.Add(obj.EnderecoIpv6);
        hashCode.Add(obj.EnderecoIpv4);
        hashCode.Add(obj.MascaraIpv4);
        hashCode.Add(obj.Velocidade);
        hashCode.Add(obj.DHCP);
        hashCode.Add(obj.DHCPHabilitado);
        hashCode.Add(obj.EnderecoFisico);
        hashCode.Add(obj.Gateway);
        hashCode.Add(obj.GatewayPadrao);
        hashCode.Add(obj.IpExterno);
        hashCode.Add(obj.Dns1);
        hashCode.Add(obj.Dns2);

        return hashCode.ToHashCode();
    }
}
