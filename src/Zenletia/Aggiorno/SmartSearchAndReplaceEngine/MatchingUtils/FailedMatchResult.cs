/*
 * Provides one shared failure result per element type, usable both as a sequence result and as a
 * single-node result. It reports no match, no bindings and no matched nodes.
 */
using System;
using System.Collections.Generic;

namespace Zenletia.Aggiorno.SmartSearchAndReplaceEngine.MatchingUtils
{
    public class FailedMatchResult<T> : ISequenceMatchResult<T>, ISingleMatchResult
    {

        /// <summary>
        /// Built once per element type, so every failure for that type is this same object.
        /// </summary>
        private static readonly ISequenceMatchResult<T> instance = new FailedMatchResult<T>();       

        /// <summary>
        /// Cannot be instantiated.Use the Instance Property
        /// </summary>
        private FailedMatchResult()
        {
        }

        public IBindingSet Bindings
        {
            get { return NullBindingSet.Instance; }
        }

        public bool Matched
        {
            get { return false; }
        }

        public static ISequenceMatchResult<T> Instance
        {
            get { return instance; }
        }

        public IList<T> MatchedNodes 
        {
            // A new empty list is created on each read, so changes to it don't reach other
            // callers.
            get { return new List<T>(); }
        }

        public int NextIndex 
        {
            // Callers must check Matched before reading this, since a failure has no position to
            // continue from.
            get { throw new InvalidOperationException("NextIndex Not valid for FailedMatchResult"); }            
        }
    }
}
