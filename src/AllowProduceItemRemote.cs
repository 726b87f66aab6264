/*
 * Contract for timed item production, with a try-then-do pair per flag.
 */
using System;

public interface AllowProduceItemRemote
{
    void ChangeLastTimeAndNextProduceTime();

    bool tryPConsumeFlagAction();

    void PConsumeFlagAction();

    bool tryVConsumeFlagAction();

    void VConsumeFlagAction();

    DateTime GetNextProduceTime();
}
