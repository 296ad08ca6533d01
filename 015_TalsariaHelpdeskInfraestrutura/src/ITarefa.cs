namespace Talsaria.Helpdesk.Infraestrutura
{
    /// <summary>
    /// A unit of work for the Windows service; Executar reports success as a bool.
    /// </summary>
    public interface ITarefa
    {
        bool Executar();
        void Parar();
    }
}
