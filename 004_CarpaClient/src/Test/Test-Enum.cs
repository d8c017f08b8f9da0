namespace CarpaClient.Test
{
}
