namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Use of the processor or of memory by one program, listed with a monitoring reading.
    /// </summary>
    public class ProgramasConsumo
    {
        public string nome_programa { get; set; }
        public double consumo_processamento { get; set; }
        /// <summary>
        /// Memory in MB, and as a percentage of the total.
        /// </summary>
        public double consumo_memoria { get; set; }
        public double consumo_memoria_porcentagem { get; set; }
    }
}
