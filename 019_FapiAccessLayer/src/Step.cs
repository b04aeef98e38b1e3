// Generated FAPI access layer: base of the step types (named values of a parameter) and the
// callback for raw values that match no step.
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer
{
    public abstract class Step : IStepValue
    {
        protected Step(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; }

        public override string ToString() => Name;

        public override bool Equals(object obj) => obj is Step other && other.GetType() == GetType() && other.ID == ID;

        public override int GetHashCode() => ID;

        public static bool operator ==(Step left, Step right) => Equals(left, right);

        public static bool operator !=(Step left, Step right) => !Equals(left, right);
    }

    public interface IUnknownStepCallback : IUnknownStepValueCallback
    {
    }
}
