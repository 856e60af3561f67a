public enum GvrControllerApiStatus {
    // An error occurred while initializing, and the controller API could not
    // be initialized.
    Error = -1,

    // Initialization success.
    Ok = 0,

    // The service doesn't support controllers. This could happen if the
    // service doesn't support the Controller API version requested, or doesn't
    // support the Controller API, period.
    Unsupported = 1,

    // App isn't authorized to use VR services.
    NotAuthorized = 2,

    // API service is not supported or not usable at the moment.
    Unavailable = 3,

    // Indicates that the API service has an older, backwards-incompatible
    // version. In response the client library should instruct the user to
    // update the API service. This doesn't necessarily mean that the entire
    // device is out of date.
    ApiServiceObsolete = 4,

    // Indicates that this client library has a ancient backwards-incompatible
    // version. In response the client library should instruct the user to
    // update this client (phone) version of GVR Services.
    ApiClientObsolete = 5,

    // Indicates that the service has failed in a way that is likely to be
    // permanent with the available information.
    ApiMalfunction = 6
}
