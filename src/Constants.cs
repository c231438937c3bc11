/*
 * Shared placeholder, validation and zero strings for list and form controls.
 */
using System.Web;
public class Constants
{
    public const string SELECT = "--Select--";
    public const string ALL = "--All--";
    public const string REQUIRED = "Required!!";
    public const string ZERO = "0";
}
