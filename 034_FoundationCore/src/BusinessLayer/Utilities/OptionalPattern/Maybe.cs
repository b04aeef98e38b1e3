namespace Foundation.Core.BusinessLayer.Utilities.OptionalPattern
{
    /// <summary>
    /// A value that may be missing. <c>if (maybe)</c> / <c>if (!maybe)</c> test
    /// <see cref="IsValid"/>.
    /// </summary>
    public class Maybe<T>
    {
        internal Maybe(bool isValid, T wrappedObject)
        {
            IsValid = isValid;
            Object = wrappedObject;
        }

        public bool IsValid { get; }

        public T Object { get; }

        public static Maybe<T> CreateNonValid()
        {
            return new Maybe<T>(false, default);
        }

        public static implicit operator bool(Maybe<T> maybe)
        {
            return maybe is not null && maybe.IsValid;
        }
    }
}
