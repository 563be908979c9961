using System;
using System.Collections.Generic;
using System.Linq;

namespace MyFamily.Shared.Translators
{
    /// <summary>Translates an object into another type through the translator registered for the pair.</summary>
    public interface IEntityTranslatorService
    {
        void RegisterEntityTranslator(IEntityTranslator translator);

        T Translate<T>(object source);
    }

    /// <summary>Translates between two types.</summary>
    public interface IEntityTranslator
    {
        bool CanTranslate(Type targetType, Type sourceType);

        object Translate(IEntityTranslatorService service, Type targetType, object source);
    }

    /// <summary>A translator between a type of the program and a type of another model, both ways.</summary>
    public abstract class EntityMapperTranslator<TBusiness, TOther> : IEntityTranslator
    {
        public bool CanTranslate(Type targetType, Type sourceType)
        {
            return targetType == typeof(TOther) && typeof(TBusiness).IsAssignableFrom(sourceType)
                || targetType == typeof(TBusiness) && typeof(TOther).IsAssignableFrom(sourceType);
        }

        public object Translate(IEntityTranslatorService service, Type targetType, object source)
        {
            return targetType == typeof(TOther) && source is TBusiness value ? BusinessToOther(service, value) : (object)OtherToBusiness(service, (TOther)source);
        }

        protected abstract TOther BusinessToOther(IEntityTranslatorService service, TBusiness value);

        /// <summary>A translator that goes one way only leaves this out.</summary>
        protected virtual TBusiness OtherToBusiness(IEntityTranslatorService service, TOther value)
        {
            throw new NotSupportedException(typeof(TOther).Name + " does not translate back to " + typeof(TBusiness).Name);
        }
    }

    /// <summary>The program's translator service, with the program's own translators registered.</summary>
    public class EntityTranslatorService : IEntityTranslatorService
    {
        private readonly List<IEntityTranslator> _translators = new List<IEntityTranslator>
        {
            new SexTranslator(), new PersonNameTranslator(), new FactTranslator()
        };

        public void RegisterEntityTranslator(IEntityTranslator translator)
        {
            _translators.Add(translator);
        }

        public T Translate<T>(object source)
        {
            IEntityTranslator translator = _translators.FirstOrDefault(t => t.CanTranslate(typeof(T), source.GetType()))
                ?? throw new InvalidOperationException("No translator from " + source.GetType().Name + " to " + typeof(T).Name);
            return (T)translator.Translate(this, typeof(T), source);
        }
    }
}
