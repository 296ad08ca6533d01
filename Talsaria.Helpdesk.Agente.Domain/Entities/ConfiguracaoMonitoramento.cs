/*
 * Monitoring setting with a type that defaults to CPU and three optional integer values, built
 * through the public constructor. Equality adds the four fields to the BaseEntity Id check, and
 * the hash combines the base hash with the same four.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class ConfiguracaoMonitoramento : BaseEntity<ConfiguracaoMonitoramento>
    {
        public TipoMonitoramento Tipo { get; set; } = TipoMonitoramento.CPU;
        public int? ValorInicial { get; set; }
        public int? ValorPico { get; set; }
        public int? ParametroMonitoramento { get; set; }

        /// <summary>
        /// Private, so an instance made without the public constructor keeps the CPU default from
        /// the initializer.
        /// </summary>
        private ConfiguracaoMonitoramento() { }

        public ConfiguracaoMonitoramento(TipoMonitoramento tipo, int? valorInicial = null, int? valorPico = null,
            int? parametroMonitoramento = null)
        {
            Tipo = tipo;
            ValorInicial = valorInicial;
            ValorPico = valorPico;
            ParametroMonitoramento = parametroMonitoramento;
        }

        public override bool Equals(ConfiguracaoMonitoramento monitoramento)
        {
            if (!base.Equals(monitoramento)) return false;

            // Nullable ints use lifted ==, so null equals null but null differs from 0.
            return this.Tipo == monitoramento.Tipo
                && this.ValorInicial == monitoramento.ValorInicial
                && this.ValorPico == monitoramento.ValorPico
                && this.ParametroMonitoramento == monitoramento.ParametroMonitoramento;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Tipo, ValorInicial, ValorPico, ParametroMonitoramento);
        }
    }
}
