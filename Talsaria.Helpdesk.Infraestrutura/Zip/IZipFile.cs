namespace Talsaria.Helpdesk.Infraestrutura.Zip
{
    /// <summary>
    /// Wraps zip extraction behind one method.
    /// </summary>
    public interface IZipFile
    {
        /// <summary>
        /// Descompacta todos os arquivos compactados em um caminho de destino.
        /// </summary>
        /// <param name="source">Diretório/Arquivo compactado</param>
        /// <param name="targetDirectory">Diretório de destino</param>
        /// <param name="password">null representa qualquer senha</param>
        void ExtractAll(string source, string targetDirectory, string password = null);
    }
}
