namespace Talsaria.Helpdesk.Infraestrutura.Log
{
    /// <summary>
    /// Callers should check the returned flag, because a failed write is reported by return value.
    /// </summary>
    public interface IAdicionarLogService
    {
     
        
        /// <summary>
        /// Adiciona um novo LOG
        /// </summary>
        /// <param name="mensagem">Mensagem que será adicionada no Log</param>
        /// <returns>Retorna se a mensagem foi registrada com sucesso</returns>
        bool AdicionarLog(string mensagem);
    }
}
