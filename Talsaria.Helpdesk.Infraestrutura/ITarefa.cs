namespace Talsaria.Helpdesk.Infraestrutura
{
    /// <summary>
    /// A unit of work for the Windows service.
    /// </summary>
    public interface ITarefa
    {
        void Executar();
        void Parar();
    }
}
