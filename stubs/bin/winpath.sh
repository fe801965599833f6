# Sourced by the explorer and notepad stand-ins. Mono passes a program's arguments through a
# shell-like parser that splits them at spaces and drops each backslash, so
# "C:\drops\Release Build_1\BuildLog.txt" arrives as "C:dropsRelease" "Build_1BuildLog.txt".
# winpath joins the words with spaces and finds the existing path that reads so once its
# separators are left out: it walks the folders, matching each name at the front of the rest.
winpath() {
    local text=$*
    text=${text//\\//}
    case $text in
        /*) walk / "${text#/}" ;;
        *) walk . "$text" ;;
    esac || printf '%s\n' "$text"
}

walk() {
    local folder=$1 rest=${2#/} entry name
    if [ -z "$rest" ]; then
        printf '%s\n' "$folder"
        return 0
    fi
    for entry in "${folder%/}"/* "${folder%/}"/.[!.]*; do
        name=${entry##*/}
        if [ -e "$entry" ] && [[ $rest == "$name"* ]] && walk "$entry" "${rest#"$name"}"; then
            return 0
        fi
    done
    return 1
}
