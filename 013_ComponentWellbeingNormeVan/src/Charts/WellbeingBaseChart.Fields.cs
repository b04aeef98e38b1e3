using Component.Contracts;

namespace Component.Wellbeing.NormeVan.Charts
{
    public partial class WellbeingBaseChart
    {
        protected IColorRepository ColorRepository { get; set; }
    }
}
