namespace Gems.Client
{
   /// <summary>
   /// Specifies a type of query string parameter value.
   /// </summary>
   public enum QueryStringParameterType
   {
      /// <summary>
      /// Members carry implicit values from zero in declaration order, so inserting or reordering
      /// changes any stored or serialized numeric value.
      /// </summary>
      Boolean,
      String,
      Double,
      Integer,
      List
   }
}
