/*
 * Captures a snapshot of a machine: host, operating system, memory, storage, network, hardware,
 * logged user and update or firewall flags. Nine values are required and can change only through
 * Set methods. Each of those methods guards its argument before storing it and returns the same
 * instance for chaining. The constructor routes those nine through their setters and copies the
 * many optional values straight into publicly settable properties. Equals and GetHashCode cover
 * every property after the base comparison, so changing any public property changes both.
 */
using System;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class InformacoesDispositivo : BaseEntity<InformacoesDispositivo>
    {
        /// <summary>
        /// This and the next eight properties have private setters, so from outside the class they
        /// change only through the guarded Set methods further down.
        /// </summary>
        public string Hostname { get; private set; }

        public string SistemaOperacional { get; private set; }

        /// <summary>
        /// RamTotal, like the storage totals, is kept as text. The setter checks only that it is
        /// not null or empty, so its format is whatever the caller supplies.
        /// </summary>
        public string RamTotal { get; private set; }

        public string VersaoClient { get; private set; }

        public string MobileStorageInternoTotal { get; private set; }

        public string MobileStorageInternoDisponivel { get; private set; }

        public string MacAddress { get; private set; }

        /// <summary>
        /// This is the only numeric required value. SetTotalProcessadores keeps it at 1 or more
        /// whenever it is set through the constructor or the setter.
        /// </summary>
        public int TotalProcessadores { get; private set; }

        public string ArquiteturaSistemaOperacional { get; private set; }

        /// <summary>
        /// From here on, the properties have public setters with no checks. Every one of them
        /// except WingetInstalado defaults to null in the constructor.
        /// </summary>
        public string IpInterno { get; set; }

        public string IpExterno { get; set; }

        public string SistemaOperacionalLicenca { get; set; }

        public string SistemaOperacionalServicePack { get; set; }

        /// <summary>
        /// UsoCpu and UsoRam accept any int or null; no range is enforced here.
        /// </summary>
        public int? UsoCpu { get; set; }

        public int? UsoRam { get; set; }

        public string Processador { get; set; }

        public double? TemperaturaCpu { get; set; }

        public string TeamViewerId { get; set; }

        public string Dominio { get; set; }

        public string PlacaMae { get; set; }

        public string PlacaMaeSerial { get; set; }

        public string UsuarioLogado { get; set; }

        public string UsuarioEmailLogado { get; set; }

        public string NumeroSerial { get; set; }

        public string SistemaOperacionalDisco { get; set; }

        public string SistemaOperacionalVersaoBuild { get; set; }

        public string PlacaMaeProduct { get; set; }

        public string PlacaMaeModelo { get; set; }

        public string ModeloNotebook { get; set; }

        /// <summary>
        /// These three flags have three states. In Equals, null compares unequal to both true and
        /// false, so an unknown value never matches a known one.
        /// </summary>
        public bool? FirewallAtivo { get; set; }

        public bool? SistemaOperacionalAtualizado { get; set; }

        public bool? UpdateAtivo { get; set; }

        /// <summary>
        /// Unlike the other flags, WingetInstalado is a plain bool and a required constructor
        /// argument, so it is always true or false.
        /// </summary>
        public bool WingetInstalado { get; set; }

        public string IdentificadorUnico { get; set; }

        /// <summary>
        /// The private parameterless constructor skips every guard, so the required strings stay
        /// null and TotalProcessadores stays 0.
        /// </summary>
        private InformacoesDispositivo() { }

        /// <summary>
        /// The first nine parameters are required and checked. wingetInstalado is required but not
        /// checked. The rest are optional, so a call passing only the first ten arguments leaves
        /// the other twenty-four properties null.
        /// </summary>
        public InformacoesDispositivo(string hostname, string sistemaOperacional, string ramTotal, string versaoClient, string mobileStorageInternoTotal,
            string mobileStorageInternoDisponivel, string macAddress, int totalProcessadores, string arquiteturaSistemaOperacional, bool wingetInstalado, string ipInterno = null, string ipExterno = null, 
            string sistemaOperacionalLicenca = null, string sistemaOperacionalServicePack = null, string processador = null, int? usoCpu = null, int? usoRam = null, double? temperaturaCpu = null, 
            string teamViewerId = null, string dominio = null, string placaMae = null, string placaMaeSerial = null, string usuarioLogado = null, string usuarioEmailLogado = null,
            string numeroSerial = null, string sistemaOperacionalDisco = null, string sistemaOperacionalVersaoBuild = null, string placaMaeProduct = null, string placaMaeModelo = null,
            string modeloNotebook = null, bool? firewallAtivo = null, bool? sistemaOperacionalAtualizado = null, bool? updateAtivo = null, string identificadorUnico = null)
        {
            // The required values go through their setters, so construction applies the same
            // checks as later updates; the checks run in this order, starting with the hostname.
            SetHostname(hostname);
            SetSistemaOperacional(sistemaOperacional);
            SetRamTotal(ramTotal);
            SetVersaoClient(versaoClient);
            SetMobileStorageInternoTotal(mobileStorageInternoTotal);
            SetMobileStorageInternoDisponivel(mobileStorageInternoDisponivel);
            SetMacAddress(macAddress);
            SetTotalProcessadores(totalProcessadores);
            SetArquiteturaSistemaOperacional(arquiteturaSistemaOperacional);
            // Everything from here down is copied as given, with no validation.
            WingetInstalado = wingetInstalado;
            IpInterno = ipInterno;
            IpExterno = ipExterno;
            SistemaOperacionalLicenca = sistemaOperacionalLicenca;
            SistemaOperacionalServicePack = sistemaOperacionalServicePack;
            UsoCpu = usoCpu;
            UsoRam = usoRam;
            Processador = processador;
            TemperaturaCpu = temperaturaCpu;
            TeamViewerId = teamViewerId;
            Dominio = dominio;
            PlacaMae = placaMae;
            PlacaMaeSerial = placaMaeSerial;
            UsuarioLogado = usuarioLogado;
            UsuarioEmailLogado = usuarioEmailLogado;
            NumeroSerial = numeroSerial;
            SistemaOperacionalDisco = sistemaOperacionalDisco;
            SistemaOperacionalVersaoBuild = sistemaOperacionalVersaoBuild;
            PlacaMaeProduct = placaMaeProduct;
            PlacaMaeModelo = placaMaeModelo;
            ModeloNotebook = modeloNotebook;
            FirewallAtivo = firewallAtivo;
            SistemaOperacionalAtualizado = sistemaOperacionalAtualizado;
            UpdateAtivo = updateAtivo;
            IdentificadorUnico = identificadorUnico;
        }

        /// <summary>
        /// Each Set method below follows one pattern: guard with DomainExceptionValidation.When and
        /// a resource message, store the value only after the guard, and return this so calls can
        /// chain, as in SetHostname(h).SetMacAddress(m).
        /// </summary>
        public InformacoesDispositivo SetHostname(string hostname)
        {
            // IsNullOrEmpty lets whitespace through: a value of " " passes this guard and every
            // other string guard here, while "" does not.
            DomainExceptionValidation.When(string.IsNullOrEmpty(hostname), Resources.MSG_HOSTNAME_CANNOT_BE_NULL_OR_EMPTY);
            Hostname = hostname;
            return this;
        }

        public InformacoesDispositivo SetSistemaOperacional(string sistema)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(sistema), Resources.MSG_OPERATINGSYSTEM_CANNOT_BE_NULL_OR_EMPTY);
            SistemaOperacional = sistema;
            return this;
        }

        public InformacoesDispositivo SetRamTotal(string ramTotal)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(ramTotal), Resources.MSG_RAMTOTAL_CANNOT_BE_NULL_OR_EMPTY);
            RamTotal = ramTotal;
            return this;
        }

        public InformacoesDispositivo SetVersaoClient(string versaoClient)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(versaoClient), Resources.MSG_CLIENTVERSION_CANNOT_BE_NULL_OR_EMPTY);
            VersaoClient = versaoClient;
            return this;
        }

        public InformacoesDispositivo SetMobileStorageInternoTotal(string mobileStorageInternoTotal)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(mobileStorageInternoTotal), Resources.MSG_MOBILE_INTERNAL_TOTAL_CANNOT_BE_NULL_OR_EMPTY);
            MobileStorageInternoTotal = mobileStorageInternoTotal;
            return this;
        }

        public InformacoesDispositivo SetMobileStorageInternoDisponivel(string mobileStorageInternoDisponivel)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(mobileStorageInternoDisponivel), Resources.MSG_MOBILE_INTERNAL_AVAILABLE_CANNOT_BE_NULL_OR_EMPTY);
            MobileStorageInternoDisponivel = mobileStorageInternoDisponivel;
            return this;
        }

        /// <summary>
        /// There is no format check, so any non-empty text is accepted as MacAddress.
        /// </summary>
        public InformacoesDispositivo SetMacAddress(string macAddress)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(macAddress), Resources.MSG_MACADDRESS_CANNOT_BE_NULL_OR_EMPTY);
            MacAddress = macAddress;
            return this;
        }

        public InformacoesDispositivo SetTotalProcessadores(int totalProcessadores)
        {
            // The bound is inclusive at 1: a count of 0 or any negative number is rejected, while
            // 1 is accepted.
            DomainExceptionValidation.When(totalProcessadores < 1, Resources.MSG_QUANTITY_PROCESSOR_CANNOT_BE_LESS_THAN_ONE);
            TotalProcessadores = totalProcessadores;
            return this;
        }

        public InformacoesDispositivo SetArquiteturaSistemaOperacional(string arquiteturaSO)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(arquiteturaSO), Resources.MSG_SO_ARCHITECTURE_CANNOT_BE_NULL_OR_EMPTY);
            ArquiteturaSistemaOperacional = arquiteturaSO;
            return this;
        }

        /// <summary>
        /// All 34 properties must match after the base comparison. Strings compare by value with
        /// ==, so letter case matters and null matches only null. The &amp;&amp; chain stops at the
        /// first mismatch, starting with Hostname.
        /// </summary>
        public override bool Equals(InformacoesDispositivo dispositivo)
        {
            if (!base.Equals(dispositivo))
                return false;

            return Hostname == dispositivo.Hostname
                && IpInterno == dispositivo.IpInterno
                && IpExterno == dispositivo.IpExterno
                && SistemaOperacional == dispositivo.SistemaOperacional
                && SistemaOperacionalLicenca == dispositivo.SistemaOperacionalLicenca
                && SistemaOperacionalServicePack == dispositivo.SistemaOperacionalServicePack
                && RamTotal == dispositivo.RamTotal
                && VersaoClient == dispositivo.VersaoClient
                && MobileStorageInternoTotal == dispositivo.MobileStorageInternoTotal
                && MacAddress == dispositivo.MacAddress
                && UsoCpu == dispositivo.UsoCpu
                && UsoRam == dispositivo.UsoRam
                && Processador == dispositivo.Processador
                && TemperaturaCpu == dispositivo.TemperaturaCpu
                && TeamViewerId == dispositivo.TeamViewerId
                && Dominio == dispositivo.Dominio
                && PlacaMae == dispositivo.PlacaMae
                && PlacaMaeSerial == dispositivo.PlacaMaeSerial
                && MobileStorageInternoDisponivel == dispositivo.MobileStorageInternoDisponivel
                && UsuarioLogado == dispositivo.UsuarioLogado
                && UsuarioEmailLogado == dispositivo.UsuarioEmailLogado
                && TotalProcessadores == dispositivo.TotalProcessadores
                && ArquiteturaSistemaOperacional == dispositivo.ArquiteturaSistemaOperacional
                && NumeroSerial == dispositivo.NumeroSerial
                && SistemaOperacionalDisco == dispositivo.SistemaOperacionalDisco
                && SistemaOperacionalVersaoBuild == dispositivo.SistemaOperacionalVersaoBuild
                && PlacaMaeProduct == dispositivo.PlacaMaeProduct
                && PlacaMaeModelo == dispositivo.PlacaMaeModelo
                && ModeloNotebook == dispositivo.ModeloNotebook
                && FirewallAtivo == dispositivo.FirewallAtivo
                && SistemaOperacionalAtualizado == dispositivo.SistemaOperacionalAtualizado
                && UpdateAtivo == dispositivo.UpdateAtivo
                && WingetInstalado == dispositivo.WingetInstalado
                && IdentificadorUnico == dispositivo.IdentificadorUnico ;
        }

        /// <summary>
        /// HashCode.Combine takes at most eight values, so the 35 inputs here are fed one by one
        /// into a HashCode instance: the base hash plus 34 properties.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = new HashCode();
            // Every value added here must also be compared in Equals. A property that is hashed
            // but not compared would let equal instances produce different hashes.
            hash.Add(base.GetHashCode());
            hash.Add(Hostname);
            hash.Add(IpInterno);
            hash.Add(IpExterno);
            hash.Add(SistemaOperacional);
            hash.Add(SistemaOperacionalLicenca);
            hash.Add(SistemaOperacionalServicePack);
            hash.Add(RamTotal);
            hash.Add(VersaoClient);
            hash.Add(MobileStorageInternoTotal);
            hash.Add(MacAddress);
            hash.Add(UsoCpu);
            hash.Add(UsoRam);
            hash.Add(Processador);
            hash.Add(TemperaturaCpu);
            hash.Add(TeamViewerId);
            hash.Add(Dominio);
            hash.Add(PlacaMae);
            hash.Add(PlacaMaeSerial);
            hash.Add(MobileStorageInternoDisponivel);
            hash.Add(UsuarioLogado);
            hash.Add(UsuarioEmailLogado);
            hash.Add(TotalProcessadores);
            hash.Add(ArquiteturaSistemaOperacional);
            hash.Add(NumeroSerial);
            hash.Add(SistemaOperacionalDisco);
            hash.Add(SistemaOperacionalVersaoBuild);
            hash.Add(PlacaMaeProduct);
            hash.Add(PlacaMaeModelo);
            hash.Add(ModeloNotebook);
            hash.Add(FirewallAtivo);
            hash.Add(SistemaOperacionalAtualizado);
            hash.Add(UpdateAtivo);
            hash.Add(WingetInstalado);
            hash.Add(IdentificadorUnico);
            // Most inputs have public setters. Changing one after the instance is stored in a
            // hash-based collection changes this value, and the collection can no longer find the
            // instance.
            return hash.ToHashCode();
        }
    }
}
