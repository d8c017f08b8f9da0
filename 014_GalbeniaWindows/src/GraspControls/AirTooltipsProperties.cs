namespace GraspControls
{
    public class AirTooltipsProperties
    {
    }
}
