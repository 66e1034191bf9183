/*
 * Two IEqualityComparer implementations built from delegates given once at construction. One
 * compares objects by a key the selector extracts; the other forwards equality and hashing to
 * caller-supplied functions. Both reject null delegates up front through SOLRINEXContract.
 */
using System;
using System.Collections.Generic;

namespace SOLRINEX.Framework.Utils
{
    public class KeyedEqualityComparer<TObject, TKey> : IEqualityComparer<TObject>
    {
        private Func<TObject, TKey> KeySelector { get; set; }

        public KeyedEqualityComparer(Func<TObject, TKey> keySelector)
        {
            SOLRINEXContract.Requires(keySelector != null);

            KeySelector = keySelector;
        }

        public bool Equals(TObject x, TObject y)
        {
            // The selector runs on both objects and the first key's own Equals decides; a null key
            // from x throws instead of comparing.
            return KeySelector(x).Equals(KeySelector(y));
        }

        public int GetHashCode(TObject obj)
        {
            // Hashing the same key that Equals compares keeps equal objects in the same hash
            // bucket.
            return KeySelector(obj).GetHashCode();
        }
    }

    public class GenericEqualityComparer<T> : IEqualityComparer<T>
    {
        private Func<T, T, bool> EqualsMethod { get; set; }

        private Func<T, int> GetHashCodeMethod { get; set; }

        public GenericEqualityComparer(Func<T, T, bool> equals, Func<T, int> getHashCode)
        {
            SOLRINEXContract.Requires(equals != null);
            SOLRINEXContract.Requires(getHashCode != null);

            EqualsMethod = equals;
            GetHashCodeMethod = getHashCode;
        }

        public bool Equals(T x, T y)
        {
            return EqualsMethod(x, y);
        }

        public int GetHashCode(T obj)
        {
            return GetHashCodeMethod(obj);
        }
    }
}
