namespace CarpaClient
{
    public partial class DeleteAccountForm
    {

    }
}
