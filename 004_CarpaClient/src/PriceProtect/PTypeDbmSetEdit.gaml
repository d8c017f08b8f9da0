<Form>
  <TextEdit Name="cusercode" />
  <Button Name="__button1" Text="保存用户代码" />
</Form>
