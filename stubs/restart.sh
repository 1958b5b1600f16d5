#!/bin/sh
# Stand-in for the program that started the updater: the updater starts it again when it ends.
echo "Demo started again"
