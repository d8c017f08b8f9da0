/*
 * Three states numbered from 1, so default(SerialState), which is 0, matches none of them.
 */
namespace CarpaClient.LendBorrow
{ 
   public enum SerialState
{ 
        Load = 1,
        Add = 2,
        Delete = 3
}

}
