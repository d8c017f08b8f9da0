/*
 * Static helpers that build instances through ObjectFactory.Create for the class type T and passed
 * arguments: New returns the result as PageAction, NewT as T, and New<R, T> as the base type R,
 * which T must derive from.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
namespace CarpaClient
{
    public static class ObjFty
    {
        public static PageAction New<T>(params object[] args) where T : class
        {
            return ObjectFactory.Create<PageAction>(typeof(T), args);
        }
        public static T NewT<T>(params object[] args) where T : class
        {
            return ObjectFactory.Create<T>(typeof(T), args);
        }

        public static R New<R, T>(params object[] args)
            where R : class
            where T : class, R
        {
            return ObjectFactory.Create<T>(typeof(T),args);
        }
    }
}
