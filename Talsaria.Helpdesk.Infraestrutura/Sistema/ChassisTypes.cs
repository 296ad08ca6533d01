namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    /// <summary>
    ///Chassi types.
    /// </summary>
    public enum ChassisTypes
    {
        /// <summary>
        /// Other chassi.
        /// </summary>
        Other = 1,

        /// <summary>
        /// Host chassi.
        /// </summary>
        Host,

        /// <summary>
        /// Desktop.
        /// </summary>
        Desktop,

        /// <summary>
        /// Low profile desktop.
        /// </summary>
        LowProfileDesktop,

        /// <summary>
        /// Pizza box.
        /// </summary>
        PizzaBox,

        /// <summary>
        /// Mini tower.
        /// </summary>
        MiniTower,

        /// <summary>
        /// Tower.
        /// </summary>
        Tower,

        /// <summary>
        /// Portable.
        /// </summary>
        Portable,

        /// <summary>
        /// Laptop.
        /// </summary>
        Laptop,

        /// <summary>
        /// Notebook.
        /// </summary>
        Notebook,

        /// <summary>
        /// Handheld.
        /// </summary>
        Handheld,

        /// <summary>
        /// Docking station.
        /// </summary>
        DockingStation,

        /// <summary>
        /// All in one.
        /// </summary>
        AllInOne,

        /// <summary>
        /// SubNotebook.
        /// </summary>
        SubNotebook,

        /// <summary>
        /// Space saving.
        /// </summary>
        SpaceSaving,

        /// <summary>
        /// Lunch box.
        /// </summary>
        LunchBox,

        /// <summary>
        /// Main system chassi.
        /// </summary>
        MainSystemChassis,

        /// <summary>
        /// Expansion chassi.
        /// </summary>
        ExpansionChassis,

        /// <summary>
        /// SubChassi.
        /// </summary>
        SubChassis,

        /// <summary>
        /// Bus expansion chassis.
        /// </summary>
        BusExpansionChassis,

        /// <summary>
        /// Peripheral chassis.
        /// </summary>
        PeripheralChassis,

        /// <summary>
        /// Storage chassis.
        /// </summary>
        StorageChassis,

        /// <summary>
        /// Rack mount chassis.
        /// </summary>
        RackMountChassis,

        /// <summary>
        /// Sealed-case PC.
        /// </summary>
        SealedCasePC
    }
}
