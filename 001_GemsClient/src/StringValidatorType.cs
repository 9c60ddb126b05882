/*
 * Names the five kinds of check a string validator can be asked to apply.
 */
namespace Gems.Client
{
   /// <summary>
   /// Members take implicit values 0 to 4 in the order declared.
   /// </summary>
   public enum StringValidatorType { SHA256, XML, JSON, ES2020, JSchema }
}
