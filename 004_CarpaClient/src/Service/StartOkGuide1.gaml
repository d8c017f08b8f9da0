<Form>
  <Button Name="btnUserConfig" Text="用户设置" />
</Form>
