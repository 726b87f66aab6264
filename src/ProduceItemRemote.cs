/*
 * Contract for a producer that hands out and consumes its production, and reports its next produce
 * time and whether it is working.
 */
using System;

public interface ProduceItemRemote
{
    PossibilitiesModel GetProduction();

    void ConSumeProduction();

    void GetNextProduceTime(out DateTime nexttime);

    bool IsProduceItemWorking();
}
