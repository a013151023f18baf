/*
 * Small mutable holders that carry one or two values of any types through public, writable fields.
 */
using System;

public class Single<T> {
    public T value = default(T);
    public Single(T value) {
        this.value = value;
    }
}

public class Pair<T1, T2> {
    public T1 first = default(T1);
    public T2 second = default(T2);

    public Pair(T1 first, T2 second) {
        this.first = first;
        this.second = second;
    }
}
