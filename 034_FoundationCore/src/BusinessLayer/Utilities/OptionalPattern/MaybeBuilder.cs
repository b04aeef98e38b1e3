namespace Foundation.Core.BusinessLayer.Utilities.OptionalPattern
{
    /// <summary>
    /// Builds a <see cref="Maybe{T}"/>; not valid unless <see cref="WithIsValid"/> says so.
    /// </summary>
    public class MaybeBuilder<T>
    {
        private bool _isValid;
        private T _wrappedObject;

        public MaybeBuilder<T> WithIsValid(bool isValid = true)
        {
            _isValid = isValid;
            return this;
        }

        public MaybeBuilder<T> WithWrappedObject(T wrappedObject)
        {
            _wrappedObject = wrappedObject;
            return this;
        }

        public Maybe<T> Build()
        {
            return new Maybe<T>(_isValid, _wrappedObject);
        }
    }
}
