/*
 * Lists a device's name, type, memory, processor, role, serial numbers and motherboard details.
 * Every member except Tipo is a string.
 */
namespace Talsaria.Helpdesk.Model
{
    public class Dispositivo
    {
        public string Nome { get; set; }
        public string MemoriaRam { get; set; }
        public int Tipo { get; set; }
        public string Processador { get; set; }
        public string PlacaMae { get; set; }
        public string NumeroSerialPlacaMae { get; set; }
        public string Papel { get; set; }
        public string NumeroSerial { get; set; }
        public string ProdutoPlacaMae { get; set; }
        public string ModeloPlacaMae { get; set; }
    }
}
