namespace CarpaClient
{
    public partial class CreateAccountForm
    {

    }
}
