<Form>
  <NumberEdit Name="MaxPrintNum" />
  <PasswordEdit Name="PassWordSet" />
  <PasswordEdit Name="PassWordOK" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOKClick" />
</Form>
