<Form>
  <PasswordEdit Name="Pwd" />
  <NumberEdit Name="Phone" />
  <TextEdit Name="Email" />
  <GraspButton Name="__graspButton1" Text="doSave" />
</Form>
