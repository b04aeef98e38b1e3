namespace Foundation.Core.BusinessLayer.HttpManager
{
    public class GetModelResult<T>
    {
        public GetModelResult(ResultState resultState, T model)
        {
            ResultState = resultState;
            Model = model;
        }

        public ResultState ResultState { get; }

        /// <summary>
        /// The deserialized body; default unless <see cref="ResultState"/> is Success.
        /// </summary>
        public T Model { get; }
    }
}
