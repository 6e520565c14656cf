/*
 * Outcome of one binding attempt: Success carries the model, while Failed leaves Model null and
 * IsSuccess false; private setters fix both once created.
 */
namespace VelraTro.Security.ModelBinding
{
    public class ModelBindingResult
    {
        public object Model { get; private set; }

        public bool IsSuccess { get; private set; }

        public static ModelBindingResult Success(object model)
        {
            return new ModelBindingResult { Model = model, IsSuccess = true };
        }

        public static ModelBindingResult Failed()
        {
            return new ModelBindingResult();
        }
    }
}
