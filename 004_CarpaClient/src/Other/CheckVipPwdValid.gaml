<Form>
  <PasswordEdit Name="Password" />
  <GraspButton Name="Confirm" Text="点击确定按钮" />
</Form>
