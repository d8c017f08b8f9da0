<Form>
  <XWSelectorEdit Name="ostype" />
  <XWSelectorEdit Name="mstype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="检查凭证模版是否存在可以复制" />
  <Button Name="__button2" Text="凭证模板复制" />
</Form>
