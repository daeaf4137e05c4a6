namespace Nokia.Multimedia.Euphoria.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// IterationUtils
    /// </summary>
    /// <remarks>
    /// Global methods containing several utility methods
    ///  for iterating various collections.
    /// </remarks>
    public static class IterationUtils
    {
        /// <summary>
        /// Find given item from array
        /// </summary>
        /// <typeparam name="T">Type of items</typeparam>
        /// <param name="input">Items</param>
        /// <param name="match">Match delegate</param>
        /// <param name="retryOnCollectionChanged">retries again if excepiton of type InvalidOperationException occurs.</param>
        /// <returns>Found item or default (null) if item is not found</returns>
        public static T Find<T>(ICollection<T> input, Predicate<T> match, bool retryOnCollectionChanged)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            // Any InvalidOperationException from the first pass triggers the retry, including one
            // thrown by match itself, not only one caused by a changed collection.
            try
            {
                return Find<T>(input, match);
            }
            catch (InvalidOperationException)
            {
                if (!retryOnCollectionChanged)
                {
                    throw;
                }

                // make local copy
                T[] tmp = new T[input.Count];
                // The snapshot is taken after the failed pass, so match may be called again on
                // items it already saw. A second exception from the snapshot pass is not caught.
                input.CopyTo(tmp, 0);
                // try again
                return Find<T>(tmp, match);

            }
        }
        /// <summary>
        /// Find given item from IEnumerable
        /// </summary>
        /// <typeparam name="T">Type of items</typeparam>
        /// <param name="input">Items</param>
        /// <param name="match">Match delegate</param>
        /// <returns>Found item or default (null) if item is not found</returns>
        public static T Find<T>(IEnumerable<T> input, Predicate<T> match)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            foreach (T item in input)
            {
                if (match(item))
                {
                    return item;
                }
            }
            // A match on an item equal to default(T) returns the same value as no match, so
            // callers cannot tell the two apart.
            return default(T);
        }
        /// <summary>
        /// Find given item from IEnumerable
        /// </summary>
        /// <typeparam name="T">Type of items</typeparam>
        /// <param name="input">Items</param>
        /// <param name="match">Match delegate</param>
        /// <param name="retryOnCollectionChanged">retries again if excepiton of type InvalidOperationException occurs.</param>
        /// <returns>Found item or default (null) if item is not found</returns>
        public static T Find<T>(IEnumerable<T> input, Predicate<T> match, bool retryOnCollectionChanged)
        {
            // Unlike the ICollection overload, the retry enumerates the same input again rather
            // than a copy. It only succeeds if the source has stopped changing by then, and a
            // second exception propagates. Null arguments throw ArgumentNullException from the
            // inner call, which is not caught here.
            try
            {
                return Find<T>(input, match);
            }
            catch (InvalidOperationException)
            {
                if (!retryOnCollectionChanged)
                {
                    throw;
                }
                return Find<T>(input, match);
            }
        }

        /// <summary>
        /// Find given item from IEnumerable.
        /// </summary>
        /// <typeparam name="T">Type of items or sub-type</typeparam>
        /// <param name="input">Items</param>
        /// <param name="match">Match delegate</param>
        /// <param name="retryOnCollectionChanged">retries again if excepiton of type InvalidOperationException occurs.</param>
        /// <returns>Found item or default (null) if item is not found</returns>
        public static T Find<T>(IEnumerable input, Predicate<object> match, bool retryOnCollectionChanged)
        {
            // The retry enumerates the same input again, not a copy, and a second
            // InvalidOperationException propagates to the caller.
            try
            {
                return Find<T>(input, match);
            }
            catch (InvalidOperationException)
            {
                if (!retryOnCollectionChanged)
                {
                    throw;
                }
                return Find<T>(input, match);
            }
        }

        /// <summary>
        /// Find given item from IEnumerable.
        /// </summary>
        /// <typeparam name="T">Type of items or sub-type</typeparam>
        /// <param name="input">Items</param>
        /// <param name="match">Match delegate</param>
        /// <returns>Found item or default (null) if item is not found</returns>
        public static T Find<T>(IEnumerable input, Predicate<object> match)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            // Items of every type are offered to match, not only those of type T.
            foreach (object item in input)
            {
                if (match(item))
                {
                    // The matched item must be a T, otherwise the cast throws instead of returning
                    // default(T).
                    return (T)item;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Finds all items from collection producing a enumerable result.
        /// <note>This method is deferred execution</note>
        /// </summary>
        /// <typeparam name="T">Type of items</typeparam>
        /// <param name="input">Items enumerable instance</param>
        /// <param name="match">Match delegate</param>
        /// <param name="retryOnCollectionChanged">retries again if excepiton of type InvalidOperationException occurs.
        /// Will produce a new List<T> instance when repeats execution even if input was defined as IEnumerable (cast to collection type).</param>
        /// <returns>Found items or empty enumerable if items are not found</returns>
        public static IEnumerable<T> FindAll<T>(ICollection<T> input, Predicate<T> match, bool retryOnCollectionChanged)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            ICollection<T> result = null;
            try
            {
                // With retry on, the sequence is copied into a List here so that enumeration
                // happens inside the try. Returning the lazy sequence would let the exception
                // escape when the caller iterates.
                if (retryOnCollectionChanged)
                {
                    result = new List<T>(FindAll<T>(input, match));
                }
                else
                {
                    // Without retry, the lazy sequence is returned as is. An
                    // InvalidOperationException then surfaces in the caller's loop, not in this
                    // catch.
                    return FindAll<T>(input, match);
                }
            }
            catch (InvalidOperationException)
            {
                if (!retryOnCollectionChanged)
                {
                    throw;
                }
                // make local copy
                T[] tmp = new T[input.Count];
                // The result is built wholly from the snapshot, so matches collected during the
                // failed pass are discarded rather than duplicated.
                input.CopyTo(tmp, 0);
                // store result
                result = new List<T>(FindAll<T>(tmp, match));
            }

            return result;
        }
        /// <summary>
        /// Finds all items from collection producing a enumerable result.
        /// <note>This method is deferred execution.</note>
        /// </summary>
        /// <typeparam name="T">Type of items</typeparam>
        /// <param name="input">Items enumerable instance</param>
        /// <param name="match">Match delegate</param>
        /// <returns>Found items or empty enumerable if items are not found</returns>
        public static IEnumerable<T> FindAll<T>(IEnumerable<T> input, Predicate<T> match)
        {
            // Because this method is an iterator, these checks run at the first MoveNext and not
            // when FindAll is called.
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            foreach (T item in input)
            {
                if (match(item))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// for each specified action
        /// </summary>
        /// <typeparam name="T">Type of items</typeparam>
        /// <param name="input">Items</param>
        /// <param name="action">Action method</param>
        /// <param name="retryOnCollectionChanged">retries again if excepiton of type InvalidOperationException occurs.</param>
        public static void ForEach<T>(ICollection<T> input, Action<T> action, bool retryOnCollectionChanged)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            try
            {
                // Any InvalidOperationException, including one thrown by the action, leads here.
                ForEach<T>(input, action);
            }
            catch (InvalidOperationException)
            {
                if (!retryOnCollectionChanged)
                {
                    throw;
                }
                // make local copy
                T[] tmp = new T[input.Count];
                // On retry the action runs over the whole snapshot, so items already handled
                // before the exception are processed a second time.
                input.CopyTo(tmp, 0);
                ForEach<T>(tmp, action);
            }
        }

        /// <summary>
        /// for each specified action
        /// </summary>
        /// <typeparam name="T">Type of items</typeparam>
        /// <param name="input">Items</param>
        /// <param name="action">Action method</param>
        public static void ForEach<T>(IEnumerable<T> input, Action<T> action)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            foreach (T item in input)
            {
                action(item);
            }
        }

        /// <summary>
        /// Executes action for a "virtual" entity combining given MatrixAction<typeparamref name="TInA"/>,<typeparamref name="TInB"/> action
        /// for each combination present in both enumerables.
        /// </summary>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <param name="first">First collection</param>
        /// <param name="second">Second collection</param>
        /// <param name="matrixAction">Delegate method for matrix action</param>
        public static void MatrixForEach<TInA, TInB>(IEnumerable<TInA> first, IEnumerable<TInB> second, MatrixActionDelegate<TInA, TInB> matrixAction)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }
            if (matrixAction == null)
            {
                throw new ArgumentNullException("matrixAction");
            }

            // The second collection is enumerated once per item of first, so it must allow
            // repeated enumeration. Calls run row by row, n*m in total; for example, 3 and 4 items
            // give 12 calls.
            foreach (TInA itemInA in first)
            {
                foreach (TInB itemInB in second)
                {
                    matrixAction(itemInA, itemInB);
                }
            }
        }
        /// <summary>
        /// Executes action for a "virtual" entity combining given MatrixAction<typeparamref name="TInA"/>,<typeparamref name="TInB"/> action
        /// for each combination present in both enumerables.
        /// </summary>
        /// <remarks>
        /// Casts items to target type.
        /// </remarks>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <param name="first">First collection</param>
        /// <param name="second">Second collection</param>
        /// <param name="matrixAction">Delegate method for matrix action</param>
        public static void MatrixForEach<TInA, TInB>(IEnumerable first, IEnumerable second, MatrixActionDelegate<TInA, TInB> matrixAction)
            where TInA: class
            where TInB: class
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }
            if (matrixAction == null)
            {
                throw new ArgumentNullException("matrixAction");
            }

            foreach (object itemInA in first)
            {
                foreach (object itemInB in second)
                {
                    // Items not of the target type are passed as null, not skipped.
                    // MatrixForEachSkipNulls drops them instead.
                    matrixAction(itemInA as TInA, itemInB as TInB);
                }
            }
        }
        /// <summary>
        /// Executes action for a "virtual" entity combining given MatrixAction<typeparamref name="TInA"/>,<typeparamref name="TInB"/> action
        /// for each combination present in both enumerables.
        /// </summary>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <param name="first">First collection</param>
        /// <param name="second">Second collection</param>
        /// <param name="matrixAction">Delegate method for matrix action</param>
        public static void MatrixForEachSkipNulls<TInA, TInB>(IEnumerable<TInA> first, IEnumerable<TInB> second, MatrixActionDelegate<TInA, TInB> matrixAction)
            where TInA : class
            where TInB : class
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }
            if (matrixAction == null)
            {
                throw new ArgumentNullException("matrixAction");
            }
            foreach (TInA itemInA in first)
            {
                // The second collection is not enumerated at all for a null item of first.
                if (itemInA != null)
                {
                    foreach (TInB itemInB in second)
                    {
                        if (itemInB != null)
                        {
                            matrixAction(itemInA, itemInB);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Executes action for a "virtual" entity combining given MatrixAction<typeparamref name="TInA"/>,<typeparamref name="TInB"/> action
        /// for each combination present in both enumerables.
        /// </summary>
        /// <remarks>
        /// Casts items to target type.
        /// </remarks>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <param name="first">First collection</param>
        /// <param name="second">Second collection</param>
        /// <param name="matrixAction">Delegate method for matrix action</param>
        public static void MatrixForEachSkipNulls<TInA, TInB>(IEnumerable first, IEnumerable second, MatrixActionDelegate<TInA, TInB> matrixAction)
            where TInA : class
            where TInB : class
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }
            if (matrixAction == null)
            {
                throw new ArgumentNullException("matrixAction");
            }

            TInA typedA = default(TInA);
            TInB typedB = default(TInB);
            foreach (object itemInA in first)
            {
                // The as cast turns both null items and items of another type into null, so both
                // are skipped.
                typedA = itemInA as TInA;
                if (typedA != null)
                {
                    foreach (object itemInB in second)
                    {
                        typedB = itemInB as TInB;
                        if (typedB != null)
                        {
                            matrixAction(typedA, typedB);
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Generates specified numbers of instance of <typeparamref name="T"/> using given factory method.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="number">Number of instances</param>
        /// <param name="factory">Factory method</param>
        /// <returns>Number of <typeparamref name="T"/> instances</returns>
        public static IEnumerable<T> Generate<T>(int number, GeneratorDelegate<T> factory)
        {
            // A zero or negative number yields nothing. The factory receives the zero-based index
            // and runs again on every enumeration, so repeated enumeration creates new instances.
            for (int i = 0; i < number; i++)
            {
                yield return factory(i);    
            }
        }

        /// <summary>
        /// Transforms via matrix transform each item 
        /// from first iteration to each item from second iteration considering both first and second as 1 dimensional matrix.
        /// </summary>
        /// <remarks>
        /// Input is considered transform matrix as follows:
        /// TInA_1, TInA_2, ... TInA_n
        /// TInB_1, TInB_2, ... TInB_m
        /// Will product a result runs similar as follows:
        /// TOut(TInA_1, TInB_1),...TOut(TInA_1, TInB_m),...TOut(TInA_n, TInB_m)
        /// </remarks>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <typeparam name="TOut"></typeparam>
        /// <param name="first">First source</param>
        /// <param name="second">Second source</param>
        /// <param name="transformMethod">Transform method</param>
        /// <returns>Transformed values</returns>
        public static IEnumerable<TOut> MatrixTransform<TInA, TInB, TOut>(IEnumerable<TInA> first, IEnumerable<TInB> second, MatrixTransformDelegate<TInA, TInB, TOut> transformMethod)
        {
            // Because this method is an iterator, these checks run at the first MoveNext and not
            // at the call.
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            if (transformMethod == null)
            {
                throw new ArgumentNullException("transformMethod");
            }

            foreach (TInA itemInA in first)
            {
                // The second collection is re-enumerated for each item of first. Output order is
                // row by row: (A1,B1)…(A1,Bm), then (A2,B1) and so on.
                foreach (TInB itemInB in second)
                {
                    yield return transformMethod(itemInA, itemInB);
                }
            }
        }
        /// <summary>
        /// Transforms via matrix transform each item 
        /// from first iteration to each item from second iteration considering both first and second as 1 dimensional matrix.
        /// </summary>
        /// <remarks>
        /// Casts items to target type.
        /// </remarks>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <typeparam name="TOut"></typeparam>
        /// <param name="first">First source</param>
        /// <param name="second">Second source</param>
        /// <param name="transformMethod">Transform method</param>
        /// <returns>Transformed values</returns>
        public static IEnumerable<TOut> MatrixTransform<TInA, TInB, TOut>(IEnumerable first, IEnumerable second, MatrixTransformDelegate<TInA, TInB, TOut> transformMethod)
            where TInA : class
            where TInB : class            
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            if (transformMethod == null)
            {
                throw new ArgumentNullException("transformMethod");
            }

            foreach (object itemInA in first)
            {
                foreach (object itemInB in second)
                {
                    // Items of another type reach transformMethod as null rather than being
                    // skipped.
                    yield return transformMethod(itemInA as TInA, itemInB as TInB);
                }
            }
        }
        /// <summary>
        /// Transforms via matrix transform each item 
        /// from first iteration to each item from second iteration considering both first and second as 1 dimensional matrix.
        /// </summary>
        /// <remarks>
        /// Both source items (references) must be non-null to produce output (if either is null it will be skipped)
        /// Input is considered transform matrix as follows:
        /// TInA_1, TInA_2, ... TInA_n
        /// TInB_1, TInB_2, ... TInB_m
        /// Will product a result runs similar as follows:
        /// TOut(TInA_1, TInB_1),...TOut(TInA_1, TInB_m),...TOut(TInA_n, TInB_m)
        /// </remarks>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <typeparam name="TOut"></typeparam>
        /// <param name="first">First source</param>
        /// <param name="second">Second source</param>
        /// <param name="transformMethod">Transform method</param>
        /// <returns>Transformed values</returns>
        public static IEnumerable<TOut> MatrixTransformSkipNulls<TInA, TInB, TOut>(IEnumerable<TInA> first, IEnumerable<TInB> second, MatrixTransformDelegate<TInA, TInB, TOut> transformMethod)
        {
            // The null checks are deferred until enumeration starts, as in the other iterators.
            if (first == null)
            {
				throw new ArgumentNullException("first");
			}
			if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            if (transformMethod == null)
            {
                throw new ArgumentNullException("transformMethod");
            }

            foreach (TInA itemInA in first)
            {
                if (itemInA != null)
                {
                    foreach (TInB itemInB in second)
                    {
                        if(itemInB != null)
                        {
                            yield return transformMethod(itemInA, itemInB);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Transforms via matrix transform each item 
        /// from first iteration to each item from second iteration considering both first and second as 1 dimensional matrix.
        /// </summary>
        /// <remarks>
        /// Casts items to target type.
        /// </remarks>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <typeparam name="TOut"></typeparam>
        /// <param name="first">First source</param>
        /// <param name="second">Second source</param>
        /// <param name="transformMethod">Transform method</param>
        /// <returns>Transformed values</returns>
        public static IEnumerable<TOut> MatrixTransformSkipNulls<TInA, TInB, TOut>(IEnumerable first, IEnumerable second, MatrixTransformDelegate<TInA, TInB, TOut> transformMethod)
            where TInA : class
            where TInB : class            
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            if (transformMethod == null)
            {
                throw new ArgumentNullException("transformMethod");
            }

            TInA typedA = default(TInA);
            TInB typedB = default(TInB);
            foreach (object itemInA in first)
            {
                // Both null items and items not of the target type produce no output.
                typedA = itemInA as TInA;
                if (typedA != null)
                {
                    foreach (object itemInB in second)
                    {
                        typedB = itemInB as TInB;
                        if(typedB != null)
                        {
                            yield return transformMethod(typedA, typedB);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merge given sources using transformMethod.
        /// </summary>
        /// <remarks>This method is similar to Zip() added to .Net 4 which should be used instead.</remarks>
        /// <typeparam name="TInA"></typeparam>
        /// <typeparam name="TInB"></typeparam>
        /// <typeparam name="TOut"></typeparam>
        /// <param name="first">First source</param>
        /// <param name="alwaysFinishFirstEnumerator">should the first enumerator finish its enumaration if second enumerator has started the enumaration and has already been finished</param>
        /// <param name="second">Second source</param>
        /// <param name="alwaysFinishSecondEnumerator">should the second enumerator finish its enumaration if first enumerator has started the enumaration and has already been finished</param>
        /// <param name="transformMethod">Transform method</param>
        /// <returns>New items</returns>
        public static IEnumerable<TOut> Merge<TInA, TInB, TOut>(IEnumerable<TInA> first, bool alwaysFinishFirstEnumerator, IEnumerable<TInB> second, bool alwaysFinishSecondEnumerator, MatrixTransformDelegate<TInA, TInB, TOut> transformMethod)
        {
            if (first == null)
            {
                throw new ArgumentNullException("first");
            }
            if (second == null)
            {
                throw new ArgumentNullException("second");
            }

            if (transformMethod == null)
            {
                throw new ArgumentNullException("transformMethod");
            }

            // Both enumerators are disposed when iteration completes or when the caller disposes
            // the sequence early.
            using (IEnumerator<TInA> enumeratorA = first.GetEnumerator())
            using (IEnumerator<TInB> enumeratorB = second.GetEnumerator())
            {
                bool hasItemA = false;
                // The order matters: B is advanced only when A still has an item. With A = [1,2,3]
                // and B = [x], (1,x) is produced, then A has already moved to 2 when B runs out,
                // so hasItemA stays true.
                while ((hasItemA = enumeratorA.MoveNext()) && enumeratorB.MoveNext())
                {
                    yield return transformMethod(enumeratorA.Current, enumeratorB.Current);
                }

                // The padding continues from A's pending item. In the example above this yields
                // (2,default) and (3,default).
                if (alwaysFinishFirstEnumerator)
                {
                    while (hasItemA)
                    {
                        yield return transformMethod(enumeratorA.Current, default(TInB));
                        hasItemA = enumeratorA.MoveNext();
                    }                
                }
            
                if (alwaysFinishSecondEnumerator)
                {
                    // If A ran out first, B was not advanced past its last pair, so this resumes
                    // with B's next item. If B ran out first, its MoveNext is called again after
                    // returning false, so at most one of the two tails produces items in practice.
                    while (enumeratorB.MoveNext())
                    {
                        yield return transformMethod(default(TInA), enumeratorB.Current);
                    }
                }
            }
        }

        /// <summary>
        /// Returns each <c>sampleRate</c>-th item.
        /// </summary>
        /// <typeparam name="T">Type of item</typeparam>
        /// <param name="input">Input</param>
        /// <param name="sampleRate">Sample rate</param>
        /// <returns>Enumerable</returns>
        public static IEnumerable<T> NthItem<T>(IEnumerable<T> input, int sampleRate)
        {
            // The check on input runs only at the first MoveNext; sampleRate is not checked at
            // all.
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // The cursor counts from 1. With sampleRate 3 the 3rd, 6th and 9th items are returned
            // (indexes 2, 5, 8), and with 1 every item is returned. A sampleRate of 0 throws
            // DivideByZeroException on the first item.
            int cursor = 0;
            T item = default(T);
            using (IEnumerator<T> sourceItems = input.GetEnumerator())
            {
                while (sourceItems.MoveNext())
                {
                    item = sourceItems.Current;
                    cursor++;
                    if (cursor % sampleRate != 0)
                    {
                        continue;
                    }
                    
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Transforms via method each item from first iteration to new type.
        /// </summary>
        /// <typeparam name="TIn"></typeparam>
        /// <typeparam name="TOut"></typeparam>
        /// <param name="input">First source</param>
        /// <param name="transformMethod">Transform method</param>
        /// <returns>Transformed values</returns>
        public static IEnumerable<TOut> Transform<TIn, TOut>(IEnumerable<TIn> input, TransformDelegate<TIn, TOut> transformMethod)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            if (transformMethod == null)
            {
                throw new ArgumentNullException("transformMethod");
            }

            // Lazy: transformMethod runs once per item on each enumeration, and the null checks
            // above run only when enumeration begins.
            foreach (TIn itemIn in input)
            {
                yield return transformMethod(itemIn);
            }
        }
    }
}
