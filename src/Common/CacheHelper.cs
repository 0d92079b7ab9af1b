/*
 * Wraps the process-wide MemoryCache.Default. Get casts the stored entry to T and gives null when
 * the key is missing or holds another type. Insert replaces any entry under the key, with an
 * absolute expiry the given minutes from now.
 */
using System;
using System.Runtime.Caching;
namespace Msg.Common
{
	/// <summary>
	/// 缓存帮助类，基于 MemoryCache.Default
	/// </summary>
	public static class CacheHelper
	{
		public static T Get<T>(string key) where T : class
		{
			return MemoryCache.Default.Get(key) as T;
		}
		public static void Insert<T>(string key, T obj, int minutes)
		{
			MemoryCache.Default.Set(key, obj, DateTimeOffset.Now.AddMinutes(minutes));
		}
		public static void Remove(string key)
		{
			MemoryCache.Default.Remove(key);
		}
	}
}
