namespace CarpaClient.Other
{
    public partial class SNDefForm
    {

    }
}
