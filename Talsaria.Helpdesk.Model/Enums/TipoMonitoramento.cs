namespace Talsaria.Helpdesk.Model.Enums
{
    /// <summary>
    /// Kind of resource a monitoring setting or sample refers to. Processamento and Processador
    /// are two names for the processor (1).
    /// </summary>
    public enum TipoMonitoramento
    {
        Processador = 1,
        Processamento = Processador,
        MemoriaRAM = 2,
        EspacoDisco = 3,
        Temperatura = 4
    }
}
