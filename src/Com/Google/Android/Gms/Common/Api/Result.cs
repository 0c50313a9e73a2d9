/*
 * Declares a result contract that exposes a status, and a callback that receives a typed result.
 */
namespace Com.Google.Android.Gms.Common.Api {
    public interface Result
    {

        global::Com.Google.Android.Gms.Common.Api.Status getStatus();
    }

    public interface ResultCallback<R> where R : Result
    {

        void onResult(R arg_Result_1);
    }

}
