namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    /// <summary>
    /// Contêm o tipo da chave de codificação do produto.
    /// </summary>
    public enum TipoCodificacao
    {
        /// <summary>
        /// Nenhum tipo de codificação para a chave de licensa suportada.
        /// </summary>
        Nenhuma = 0,
        /// <summary>
        /// Microsoft Digital Product ID (Tipo o = 3)
        /// </summary>
        MicrosoftDigitalProductId52 = 1,
        /// <summary>
        /// Microsoft Digital Product ID (Tipo o != 3)
        /// </summary>
        MicrosoftDigitalProductId808 = 2
    }
}
