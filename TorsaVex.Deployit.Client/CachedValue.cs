/*
 * Caches a function's result per input, returning the stored value until it reaches the expiration
 * age and then calling the function again and replacing the entry.
 */
using System;
using System.Collections.Generic;

namespace TorsaVex.Deployit.Client {
	class CachedValue<TInput, TOutput> {
		private readonly TimeSpan _cacheExpiration;
		private readonly Dictionary<TInput, Tuple<TOutput, DateTime>> _cachedDataDictionary;
		private readonly Func<TInput, TOutput> _getValueFunction;

		public CachedValue(Func<TInput, TOutput> getValueFunction, TimeSpan cacheExpiration) {
			_getValueFunction = getValueFunction;
			_cacheExpiration = cacheExpiration;
			_cachedDataDictionary = new Dictionary<TInput, Tuple<TOutput, DateTime>>();
		}

		public TOutput GetValue(TInput input) {
			Tuple<TOutput, DateTime> cachedData;
			var now = DateTime.UtcNow;
			if (_cachedDataDictionary.TryGetValue(input, out cachedData)) {
				var dataAge = now - cachedData.Item2;
				// Strictly less: an entry exactly cacheExpiration old is recomputed, and a zero
				// span recomputes on every call.
				if (dataAge < _cacheExpiration) {
					return cachedData.Item1;
				}
			}

			var result = _getValueFunction(input);
			// The time is taken before the call, so an entry's age includes the time spent
			// computing it.
			_cachedDataDictionary[input] = new Tuple<TOutput, DateTime>(result, now);
			return result;
		}
	}
}
