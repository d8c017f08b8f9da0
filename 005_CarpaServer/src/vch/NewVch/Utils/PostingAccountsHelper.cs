/*
 * Declares an empty helper class with only a no-argument constructor and no state.
 */
namespace CarpaServer.Vch.NewVch.Utils
{
    public class PostingAccountsHelper
    {

        
        public PostingAccountsHelper()
        {

        }


    }
}
